/*
 * MonoBehaviour holding a timer, an asset request and an object reference, with empty Start,
 * Update and OnCollisionEnter bodies.
 */
using UnityEngine;

public class LogicMgr : MonoBehaviour
{
    float timer = 0;
    private libx.AssetRequest request;

    private float times = 1;
    private GameObject Obj;

    void Start()
    {
        
    }

    private void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
    }
}
