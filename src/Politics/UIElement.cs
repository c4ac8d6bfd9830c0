/*
 * Base for components inside a UIWindow. Initialize stores the owning window and at once calls the
 * RefreshStart hook. The other virtual hooks are empty for subclasses to override, and Reset only
 * clears RefreshStarted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Dorranix;
namespace Politics
{
    public abstract class UIElement : MonoBehaviour
    {
        [NonSerialized] internal UIWindow Window;
        [NonSerialized] protected bool RefreshStarted;
        internal void Initialize(UIWindow window)
        {
            Window = window;
            RefreshStart();
        }
        internal virtual void RefreshStart()
        {
        }
        internal virtual void Refresh()
        {
        }
        internal virtual void RefreshLanguage()
        {
        }
        internal virtual void Focus()
        {
        }
        internal virtual void Unfocus()
        {
        }
        internal void Reset()
        {
            RefreshStarted = false;
        }
    }
}
