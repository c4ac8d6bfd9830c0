/*
 * UIWindow that adds only a Drag object reference.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Politics
{
    public class UIDrag : UIWindow
    {
        public GameObject Drag;
    }
}
