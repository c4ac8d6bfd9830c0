/*
 * Setup screen for a standard new game, kept in step with Settings.Data.Standard. RefreshAlways
 * reads the stored difficulty, start year, country and party into the controls. The slider and the
 * year input feed each other: typing moves the slider only for an in-range year, OnEditEnd clamps
 * the final text, and RefreshSlider writes the slider's year back as the start year with week 1.
 * Each change is saved at once, and ButtonStart navigates to the game window with a callback that
 * calls UI.Engine.NewGame with the saved setup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Politics
{
    public class UIStandard : UIWindow
    {
        public Text Description;
        public Text TimeDescription;
        public InputField TimeInput;
        public Slider TimeSlider;
        public Text NationDescription;
        public Text NationName;
        public Image NationFlag;
        public Text PartyDescription;
        public Text PartyName;
        public Image PartyIcon;
        public Text DifficultyDescription;
        public Text StartName;
        public Text BackName;
        public Image[] DifficultyImages;
        public Text[] DifficultyValues;
        internal override void RefreshStart()
        {
        }
        internal override void RefreshAlways()
        {
            // SetDifficulty also saves the settings, so every refresh of this window writes them.
            SetDifficulty((int)Settings.Data.Standard.Difficulty.Main);
            // The bounds are set before the value, so the stored year is clamped to minYear..maxYear
            // and not to the slider's earlier range.
            TimeSlider.minValue = Instance.minYear;
            TimeSlider.maxValue = Instance.maxYear;
            TimeSlider.value = Settings.Data.Standard.startYear;
            // Country IDs start at 1: the language table is indexed by the ID itself, while
            // Lib.Countries is indexed by ID - 1.
            NationName.text = Language.Countries[Settings.Data.Standard.CountryID];
            NationFlag.sprite = Lib.Countries[Settings.Data.Standard.CountryID - 1].Flag;
            // The stored PartyID has to match a party in Parties.All, or party is null.
            _Party party = Parties.All.Find(x => x.ID == Settings.Data.Standard.PartyID);
            PartyName.text = party.Fullname;
            PartyIcon.sprite = party.ColorData.Party;
        }
        internal override void RefreshLanguage()
        {
            Description.text = Language.System.Standard;
            TimeDescription.text = Language.System.Time;
            NationDescription.text = Language.System.Nation;
            PartyDescription.text = Language.System.Party;
            DifficultyDescription.text = Language.System.Difficulty;
            NationName.font = Language.Bold;
            PartyName.font = Language.Bold;
            StartName.text = Language.System.Start.ToUpper();
            BackName.text = Language.System.Back.ToUpper();
            if (loadedScript != Language.Current.Script.ID)
            {
                Description.font = Language.Bold;
                TimeDescription.font = Language.Bold;
                NationDescription.font = Language.Bold;
                PartyDescription.font = Language.Bold;
                DifficultyDescription.font = Language.Bold;
                StartName.font = Language.Bold;
                BackName.font = Language.Bold;
                loadedScript = Language.Current.Script.ID;
            }
        }
        /// <summary>
        /// The index must be valid in both DifficultyImages and DifficultyValues and is cast straight
        /// to _Difficulty._Main, so the array order has to match the enum order.
        /// </summary>
        public void SetDifficulty(int difficulty)
        {
            // Clears every marker first, so only the chosen difficulty is green and shows its
            // value, for example 2 highlights index 2 alone.
            for (int I = 0; I < DifficultyImages.Length; I++)
            {
                DifficultyImages[I].color = Color.white;
                DifficultyValues[I].enabled = false;
            }
            DifficultyImages[difficulty].color = Color.green;
            DifficultyValues[difficulty].enabled = true;
            Settings.Data.Standard.Difficulty.Main = (_Difficulty._Main)difficulty;
            Settings.Save();
        }
        public void RefreshSlider()
        {
            // F0 rounds the slider value to a whole year, for example 1987.6 becomes "1988", and
            // that text is parsed back into the setting.
            TimeInput.text = TimeSlider.value.ToString("F0");
            Settings.Data.Standard.startYear = int.Parse(TimeInput.text);
            Settings.Data.Standard.startWeek = 1;
            Settings.Save();
        }
        public void ButtonCountries()
        {
            UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Countries);
        }
        public void ButtonParties()
        {
            UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Parties);
        }
        public void ButtonStart()
        {
            UI.Navigation.Move(this, UI.Direction.FORWARD, Lib.UI.Game, delegate
            {
                UI.Engine.NewGame(Settings.Data.Standard);
            }
            );
        }
        public void OnValueChanged()
        {
            int year;
            // Acts only while the user types, so text written by RefreshSlider does not feed back
            // into the slider. Years that don't parse or fall outside minYear..maxYear leave the
            // slider alone until OnEditEnd.
            if (TimeInput.isFocused)
            {
                if (int.TryParse(TimeInput.text, out year) == true && _Math.Inside(year, Instance.minYear, Instance.maxYear) == true)
                {
                    TimeSlider.value = year;
                }
            }
        }
        public void OnEditEnd()
        {
            // Clamps the typed year to minYear..maxYear; empty or non-numeric text is replaced by the
            // slider's year.
            int year;
            if (int.TryParse(TimeInput.text, out year) == false)
            {
                TimeInput.text = TimeSlider.value.ToString("F0");
            }
            // Once the text is numeric, the year is clamped, for example below minYear it becomes
            // minYear.
            if (int.Parse(TimeInput.text) < Instance.minYear)
            {
                TimeInput.text = Instance.minYear.ToString();
            }
            else if (int.Parse(TimeInput.text) > Instance.maxYear)
            {
                TimeInput.text = Instance.maxYear.ToString();
            }
            TimeSlider.value = int.Parse(TimeInput.text);
            Settings.Save();
        }
        public void Back()
        {
            UI.Navigation.Move(this, UI.Direction.BACK, Lib.UI.Newgame);
        }
    }
}
