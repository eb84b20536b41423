/*
 * Prepares movement for a CharacterController: Start marks the object Alone when no DummyCam
 * object exists, otherwise caches its DummyCam component, and then caches the controller on this
 * object.
 */
using System;

[System.Serializable]
public class BBMove : UnityEngine.MonoBehaviour
{
    public bool Alone;
    public float speed = 10f;
    public float jumpSpeed = 40f;
    public float gravity = 20f;
    public DummyCam DummyCamC;
    private UnityEngine.CharacterController controller;
    private UnityEngine.Vector3 moveDirection = UnityEngine.Vector3.zero;
    public bool Grnblb;
    public virtual void Start()
    {
        UnityEngine.GameObject dummyCam = UnityEngine.GameObject.Find("DummyCam");
        // Converting a UnityEngine.Object to bool gives false when Find returned nothing.
        if (!((bool)dummyCam))
            Alone = true;
        if (!Alone)
            DummyCamC = (DummyCam)UnityEngine.GameObject.Find("DummyCam").GetComponent("DummyCam");
        controller = (UnityEngine.CharacterController)GetComponent(typeof (UnityEngine.CharacterController));
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
