/*
 * A component that holds one inspector-set flag and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;


public class CleanMemory : MonoBehaviour
{
    [SerializeField]
    private bool m_deleteAll;

}
