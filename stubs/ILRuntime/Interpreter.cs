// Stand-in for ILRuntime's interpreter stack (not ILRuntime): slots as ILRuntime keeps them, int and
// bool as Integer in Value, float as Float (its bits in Value), objects as Object with Value an
// index into the managed stack list.
using System.Collections.Generic;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes
    {
        Null,
        Integer,
        Float,
        Object,
    }

    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        public static unsafe object ToObject(StackObject* esp, Enviorment.AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Float:
                    return *(float*)&esp->Value;
                case ObjectTypes.Object:
                    return mStack[esp->Value];
                default:
                    return null;
            }
        }

        internal static unsafe void Push(StackObject* esp, object value, IList<object> mStack)
        {
            esp->ValueLow = 0;
            switch (value)
            {
                case null:
                    esp->ObjectType = ObjectTypes.Null;
                    esp->Value = 0;
                    break;
                case bool b:
                    esp->ObjectType = ObjectTypes.Integer;
                    esp->Value = b ? 1 : 0;
                    break;
                case float f:
                    esp->ObjectType = ObjectTypes.Float;
                    *(float*)&esp->Value = f;
                    break;
                case int n:
                    esp->ObjectType = ObjectTypes.Integer;
                    esp->Value = n;
                    break;
                default:
                    esp->ObjectType = ObjectTypes.Object;
                    esp->Value = mStack.Count;
                    mStack.Add(value);
                    break;
            }
        }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILIntepreter
    {
        readonly IList<object> mStack;

        internal ILIntepreter(Enviorment.AppDomain domain, IList<object> mStack)
        {
            AppDomain = domain;
            this.mStack = mStack;
        }

        public Enviorment.AppDomain AppDomain { get; }

        public static unsafe StackObject* Minus(StackObject* a, int b) => a - b;

        /// <summary>
        /// Empties a slot, and the managed stack entry of an object slot.
        /// </summary>
        public unsafe void Free(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.Object)
                mStack[esp->Value] = null;
            esp->ObjectType = ObjectTypes.Null;
            esp->Value = 0;
        }
    }
}
