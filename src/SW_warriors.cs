using UnityEngine;

/// <summary>
/// Holds a reference to the warriors button and has no behaviour yet.
/// </summary>
public class SW_warriors : MonoBehaviour
{
    [SerializeField]
    private UIButton warriorsButton;


    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }


}
