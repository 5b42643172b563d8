/*
 * Holds only empty Start, Update and Test methods.
 */
using UnityEngine;

public class csQuestEventController : MonoBehaviour
{
    void Start()
    {
     
    }
    public void Test()
    {

    }
    void Update()
    {

    }
}
