using System;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Runtime;
using ILRuntime.Reflection;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using UnityEngine;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Entry point that installs every generated CLR binding into one ILRuntime AppDomain, so
    /// interpreted scripts call these engine and library members through native redirections
    /// instead of reflection.
    /// </summary>
    class CLRBindings
    {


        /// <summary>
        /// Register the CLR binding initializer before the first scene loads
        /// </summary>
        [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        unsafe static private void RegisterBindingAction()
        {
            // Only hands Initialize to the binding utility; the bindings themselves get registered
            // later, when an AppDomain is passed to it, not at this attribute-driven startup call.
            ILRuntime.Runtime.CLRBinding.CLRBindingUtils.RegisterBindingAction(Initialize);
        }

        /// <summary>
        /// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
        /// </summary>
        static public void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Each Register call hooks its type's members into this AppDomain. A type whose
            // Register call is missing is not redirected, and scripts still reach it through
            // slower reflection, so removing a line affects speed, not whether the call works.
            System_Collections_Generic_Dictionary_2_UInt16_ILTypeInstance_Binding.Register(app);
            System_Object_Binding.Register(app);
            System_String_Binding.Register(app);
            UnityEngine_Debug_Binding.Register(app);
            System_UInt16_Binding.Register(app);
            System_Collections_Generic_Queue_1_ILTypeInstance_Binding.Register(app);
            // A generic type over a host type, such as a singleton of a manager, gets its own
            // binding per closed type argument. Each instantiation that scripts use needs a
            // separate line like this one.
            Singleton_1_MelravanMgr_Binding.Register(app);
            UnityEngine_Vector2Int_Binding.Register(app);
            MelravanMgr_Binding.Register(app);
            Singleton_1_ORealName_Binding.Register(app);
            ORealName_Binding.Register(app);
            System_Array_Binding.Register(app);
            UnityEngine_Quaternion_Binding.Register(app);
            // ILTypeInstance stands for any script-defined object, so this one List binding covers
            // lists of every script class that scripts create.
            System_Collections_Generic_List_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_Object_Binding.Register(app);
            UnityEngine_GameObject_Binding.Register(app);
            UnityEngine_ParticleSystem_Binding.Register(app);
            UnityEngine_Transform_Binding.Register(app);
            System_Collections_Generic_Queue_1_Action_Binding.Register(app);
            System_Action_Binding.Register(app);
            System_Type_Binding.Register(app);
            System_Reflection_MemberInfo_Binding.Register(app);
            System_Reflection_FieldInfo_Binding.Register(app);
            System_Exception_Binding.Register(app);
            UnityEngine_Vector3_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_ILTypeInstance_Binding.Register(app);
            // Nested types such as the enumerator, KeyValuePair and value collection are bound
            // separately from their dictionary. A foreach in script code goes through the
            // enumerator's members, not the dictionary's.
            System_Collections_Generic_Dictionary_2_Int32_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Int32_ILTypeInstance_Binding.Register(app);
            System_IDisposable_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_ILTypeInstance_Binding_ValueCollection_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_ILTypeInstance_Binding_ValueCollection_Binding_Enumerator_Binding.Register(app);
            System_Activator_Binding.Register(app);
            libx_Assets_Binding.Register(app);
            libx_AssetRequest_Binding.Register(app);
            UnityEngine_Animator_Binding.Register(app);
            UnityEngine_RuntimeAnimatorController_Binding.Register(app);
            UnityEngine_AnimationClip_Binding.Register(app);
            UnityEngine_Component_Binding.Register(app);
            System_Char_Binding.Register(app);
            System_Convert_Binding.Register(app);
            UnityEngine_Vector2_Binding.Register(app);
            UnityEngine_Mathf_Binding.Register(app);
            UnityEngine_RectTransformUtility_Binding.Register(app);
            UnityEngine_Camera_Binding.Register(app);
            System_TimeZoneInfo_Binding.Register(app);
            System_DateTime_Binding.Register(app);
            System_TimeSpan_Binding.Register(app);
            System_Console_Binding.Register(app);
            System_Text_StringBuilder_Binding.Register(app);
            System_Math_Binding.Register(app);
            UnityEngine_AudioSource_Binding.Register(app);
            UnityEngine_Rendering_Universal_UniversalAdditionalCameraData_Binding.Register(app);
            System_Collections_Generic_List_1_Camera_Binding.Register(app);
            System_Collections_Generic_List_1_Int32_Binding.Register(app);
            DG_Tweening_TweenSettingsExtensions_Binding.Register(app);
            UnityEngine_AudioClip_Binding.Register(app);
            System_Int32_Binding.Register(app);
            UnityEngine_Input_Binding.Register(app);
            UnityEngine_Screen_Binding.Register(app);
            UnityEngine_UI_Button_Binding.Register(app);
            UnityEngine_Events_UnityEvent_Binding.Register(app);
            UnityEngine_UI_InputField_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Collider_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_List_1_Collider_Binding.Register(app);
            // Multi-dimensional arrays are their own CLR type and need a binding apart from the
            // one-dimensional int binding.
            System_Int32_Array2_Binding.Register(app);
            UnityEngine_Texture2D_Binding.Register(app);
            UnityEngine_Color_Binding.Register(app);
            UnityEngine_Material_Binding.Register(app);
            UnityEngine_Texture_Binding.Register(app);
            UnityEngine_Renderer_Binding.Register(app);
            UnityEngine_Physics_Binding.Register(app);
            UnityEngine_RaycastHit_Binding.Register(app);
            UnityEngine_Random_Binding.Register(app);
            DG_Tweening_ShortcutExtensions_Binding.Register(app);
            UnityEngine_Ray_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Int32_Array_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Int32_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_List_1_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_String_Array_Binding.Register(app);
            UnityEngine_RectTransform_Binding.Register(app);
            UnityEngine_Rect_Binding.Register(app);
            UnityEngine_Application_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_List_1_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Int32_List_1_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_List_1_Int32_Binding.Register(app);
            SuperScrollView_ClickEventListener_Binding.Register(app);
            System_Action_1_Int32_Binding.Register(app);
            UnityEngine_Skybox_Binding.Register(app);
            UnityEngine_UI_Text_Binding.Register(app);
            UnityEngine_UI_Selectable_Binding.Register(app);
            UnityEngine_UI_Graphic_Binding.Register(app);
            System_Collections_Generic_List_1_GameObject_Binding.Register(app);
            System_Action_1_Object_Array_Binding.Register(app);
            System_Collections_Generic_List_1_Transform_Binding.Register(app);
            System_Collections_Generic_List_1_String_Array_Binding.Register(app);
            Spine_Unity_SkeletonGraphic_Binding.Register(app);
            Spine_AnimationState_Binding.Register(app);
            System_Action_1_ILTypeInstance_Binding.Register(app);
            UnityEngine_Canvas_Binding.Register(app);
            System_Collections_Generic_List_1_RectTransform_Binding.Register(app);
            System_Collections_Generic_List_1_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            ProtoBuf_PType_Binding.Register(app);
            JEngine_Core_BindableProperty_1_Int64_Binding.Register(app);
            JEngine_Core_Log_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Type_UIBehaviour_Binding.Register(app);
            JEngine_Net_SocketIOComponent_Binding.Register(app);
            JEngine_Net_JSocketConfig_Binding.Register(app);
            WebSocketSharp_WebSocket_Binding.Register(app);
            // Async methods in scripts compile to calls on the builder, task and awaiter types.
            // These three bindings cover the same async shape, so they should stay together.
            System_Runtime_CompilerServices_AsyncTaskMethodBuilder_1_Boolean_Binding.Register(app);
            System_Action_1_SocketIOEvent_Binding.Register(app);
            System_Threading_Tasks_Task_1_Boolean_Binding.Register(app);
            System_Runtime_CompilerServices_TaskAwaiter_1_Boolean_Binding.Register(app);
            JEngine_AntiCheat_JInt_Binding.Register(app);
            UnityEngine_TextAsset_Binding.Register(app);
            GTest_1_ILTypeInstance_Binding.Register(app);
            LitJson_JsonMapper_Binding.Register(app);
            // A generic type closed over an adapter type is bound separately from the same generic
            // type closed over ILTypeInstance on the next line.
            GenericExample_1_ProjectAdapter_GenericExampleAdapter2_Binding_Adapter_Binding.Register(app);
            GenericExample_1_ILTypeInstance_Binding.Register(app);
            ExampleAPI_Binding.Register(app);
            UnityEngine_MonoBehaviour_Binding.Register(app);
            System_Linq_Enumerable_Binding.Register(app);
            UnityEngine_Events_UnityEvent_1_String_Binding.Register(app);
            UnityEngine_UI_Toggle_Binding.Register(app);
            UnityEngine_Events_UnityEvent_1_Boolean_Binding.Register(app);
            JSONTest_Binding.Register(app);
            UnityEngine_PlayerPrefs_Binding.Register(app);
            System_Nullable_1_Int32_Binding.Register(app);
            System_Nullable_1_Int64_Binding.Register(app);
            System_Nullable_1_Boolean_Binding.Register(app);
            JEngine_AntiCheat_JFloat_Binding.Register(app);
            JEngine_AntiCheat_JLong_Binding.Register(app);
            System_Runtime_CompilerServices_AsyncVoidMethodBuilder_Binding.Register(app);
            System_Threading_Tasks_Task_Binding.Register(app);
            System_Runtime_CompilerServices_TaskAwaiter_Binding.Register(app);
            WebSocketSharp_MessageEventArgs_Binding.Register(app);
            JEngine_Net_SocketIOEvent_Binding.Register(app);
            System_Threading_Thread_Binding.Register(app);
            JSONObject_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Object_List_1_ValueTuple_2_String_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Object_List_1_ValueTuple_2_String_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Object_List_1_ValueTuple_2_String_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_List_1_ValueTuple_2_String_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_List_1_Object_Binding.Register(app);
            System_ValueTuple_2_String_ILTypeInstance_Binding.Register(app);
            JEngine_Core_Loom_Binding.Register(app);
            System_Reflection_MethodBase_Binding.Register(app);
            System_Collections_Generic_List_1_Action_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Single_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Func_1_Boolean_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Action_Binding.Register(app);
            // Coroutine-returning async code in scripts runs through the CoroutineAdapter types.
            // The builder, task, awaiter and list bindings for that adaptor belong together.
            System_Runtime_CompilerServices_AsyncTaskMethodBuilder_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_Threading_CancellationTokenSource_Binding.Register(app);
            System_Collections_Generic_List_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_GC_Binding.Register(app);
            System_Func_1_Boolean_Binding.Register(app);
            System_Threading_Tasks_Task_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_Runtime_CompilerServices_TaskAwaiter_1_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_Collections_IDictionary_Binding.Register(app);
            JEngine_Core_GameStats_Binding.Register(app);
            System_TimeoutException_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_ILTypeInstance_Binding.Register(app);
            JEngine_Core_ClassData_Binding.Register(app);
            JEngine_Core_ClassBind_Binding.Register(app);
            JEngine_Core_Tools_Binding.Register(app);
            System_Guid_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_String_ILTypeInstance_Binding.Register(app);
            System_NotSupportedException_Binding.Register(app);
            System_Diagnostics_Stopwatch_Binding.Register(app);
            libx_Reference_Binding.Register(app);
            System_Action_2_Boolean_CoroutineAdapter_Binding_Adaptor_Binding.Register(app);
            System_Collections_Generic_List_1_String_Binding.Register(app);
            JEngine_Core_CryptoHelper_Binding.Register(app);
            System_Int16_Binding.Register(app);
            System_Int64_Binding.Register(app);
            System_Decimal_Binding.Register(app);
            System_Double_Binding.Register(app);
            System_Single_Binding.Register(app);
            System_Boolean_Binding.Register(app);
            InitJEngine_Binding.Register(app);
            System_Collections_Generic_List_1_Type_Binding.Register(app);
            System_IO_MemoryStream_Binding.Register(app);
            ProtoBuf_Serializer_Binding.Register(app);
            UnityEngine_Behaviour_Binding.Register(app);
            AssetTime_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Type_ILTypeInstance_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Type_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Type_ILTypeInstance_Binding.Register(app);
            SuperScrollView_LoopListView2_Binding.Register(app);
            UnityEngine_QualitySettings_Binding.Register(app);
            UnityEngine_UI_ScrollRect_Binding.Register(app);
            AutoText_Binding.Register(app);
            UnityEngine_UI_Image_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_RectTransform_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_RectTransform_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Int32_RectTransform_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_List_1_GameObject_Binding.Register(app);
            UnityEngine_Events_UnityEventBase_Binding.Register(app);
            Spine_TrackEntry_Binding.Register(app);
            DG_Tweening_Tween_Binding.Register(app);
            UnityEngine_Sprite_Binding.Register(app);
            UnityEngine_Events_UnityAction_Binding.Register(app);
            DG_Tweening_TweenCallback_Binding.Register(app);
            DG_Tweening_DOTween_Binding.Register(app);
            UnityEngine_UI_Scrollbar_Binding.Register(app);
            UnityEngine_UI_Slider_Binding.Register(app);
            UnityEngine_UI_LayoutRebuilder_Binding.Register(app);
            System_Collections_Generic_List_1_Image_Binding.Register(app);
            UnityEngine_Time_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Transform_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Transform_Binding_KeyCollection_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_Transform_Binding_KeyCollection_Binding_Enumerator_Binding.Register(app);
            DG_Tweening_Core_TweenerCore_3_Quaternion_Vector3_QuaternionOptions_Binding.Register(app);
            DG_Tweening_Plugins_Options_QuaternionOptions_Binding.Register(app);
            DG_Tweening_Core_Extensions_Binding.Register(app);
            System_Nullable_1_Vector3_Binding.Register(app);
            DG_Tweening_Plugins_PathPlugin_Binding.Register(app);
            DG_Tweening_Plugins_Core_PathCore_Path_Binding.Register(app);
            DG_Tweening_Core_TweenerCore_3_Vector3_Path_PathOptions_Binding.Register(app);
            DG_Tweening_Plugins_Options_PathOptions_Binding.Register(app);
            UnityEngine_Rigidbody_Binding.Register(app);
            DG_Tweening_TweenExtensions_Binding.Register(app);
            DG_Tweening_DOVirtual_Binding.Register(app);
            UnityEngine_Gradient_Binding.Register(app);
            UnityEngine_GradientColorKey_Binding.Register(app);
            System_Globalization_CultureInfo_Binding.Register(app);
            // Covers the tween library's internal debugger, so scripts can read its log priority
            // and send warnings through it.
            DG_Tweening_Core_Debugger_Binding.Register(app);
            DG_Tweening_Plugins_CirclePlugin_Binding.Register(app);
            UnityEngine_CanvasGroup_Binding.Register(app);
            UnityEngine_UI_LayoutElement_Binding.Register(app);
            UnityEngine_UI_Shadow_Binding.Register(app);
            Encryption_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_Int32_String_Array_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_KeyValuePair_2_Int32_String_Array_Binding.Register(app);
            System_Collections_Generic_List_1_Single_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_ILTypeInstance_Binding_Enumerator_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_ILTypeInstance_Binding_ValueCollection_Binding.Register(app);
            System_Collections_Generic_Dictionary_2_String_ILTypeInstance_Binding_ValueCollection_Binding_Enumerator_Binding.Register(app);
            // New bindings go at the end of this list. Running Initialize twice on the same
            // AppDomain would register each redirection again.
            UnityEngine_LayerMask_Binding.Register(app);
        }

        /// <summary>
        /// Release the CLR binding, please invoke this BEFORE ILRuntime Appdomain destroy
        /// </summary>
        static public void Shutdown(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }
    }
}
