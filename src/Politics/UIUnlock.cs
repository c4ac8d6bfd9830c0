/*
 * Screen that offers the full version. RefreshAlways shows Resume instead of Back when the last
 * window was the game. RefreshLanguage fills the texts and the feature list, and the buttons open
 * the full version or navigate to the game or the main window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
namespace Politics
{
    public class UIUnlock : UIWindow
    {
        public Text UnlockName;
        public GameObject Back;
        public Text BackName;
        public GameObject Resume;
        public Text ResumeName;
        public Text[] Features;
        public UIFormat Format;
        internal override void RefreshAlways()
        {
            if (UI.Navigation.Last == Lib.UI.Game)
            {
                Back.SetActive(false);
                Resume.SetActive(true);
            }
            else
            {
                Back.SetActive(true);
                Resume.SetActive(false);
            }
        }
        internal override void RefreshLanguage()
        {
            UnlockName.text = Language.System.Unlock.ToUpper();
            Format.Set(Language.Description.Unlock);
            // Each feature text takes the entry at the same index, so
            // Language.Description.Features needs at least as many entries as Features.
            for (int I = 0; I < Features.Length; I++)
            {
                Features[I].text = "★ " + Language.Description.Features[I];
            }
            ResumeName.text = Language.System.Resume.ToUpper();
            BackName.text = Language.System.Back.ToUpper();
            if (loadedScript != Language.Current.Script.ID)
            {
                ResumeName.font = Language.Bold;
                UnlockName.font = Language.Bold;
                BackName.font = Language.Bold;
                loadedScript = Language.Current.Script.ID;
            }
        }
        /// <summary>
        /// Opens the full version and records the "url_playstore" analytics event.
        /// </summary>
        public void ButtonUnlock()
        {
            Main.OpenFull();
            _Analytics.Add("url_playstore");
        }
        public void ButtonResume()
        {
            UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Game);
        }
        public void ButtonBack()
        {
            UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Main);
        }
    }
}
