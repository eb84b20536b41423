using UnityEngine;

[System.Serializable]

public class NewBehaviourScript : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

    }
    /// <summary>
    /// Main is empty and nothing in this file calls it.
    /// </summary>
    public virtual void Main()
    {

    }
}
