using UnityEngine;

/// <summary>
/// This component adds no behaviour.
/// </summary>
public class BulletholeInstance : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
