/*
 * Base receiver whose virtual Listener does nothing; subclasses override it to handle tagged
 * events.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEventReceiver :  MonoBehaviour {

    public virtual void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
      
    }
}
