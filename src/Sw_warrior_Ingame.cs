using UnityEngine;

/// <summary>
/// Holds the pref keys for a warrior's timer state and has no behaviour yet.
/// </summary>
public class Sw_warrior_Ingame : MonoBehaviour
{
    [SerializeField] private string timeleft_playerpref;
    [SerializeField] private string lastSaveTime_playerpref;
    [SerializeField] private string Warriorused_playerpref;



    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
