/*
 * Shows a referendum page of the calendar for writing, removing or changing a law, in a mode
 * picked by the page ID. Mode 1 prepares a proposal: OpenLaws lists the laws available for
 * Element.Mode, confirming one in its law window sets prepareLaw and moves its box into LawBox,
 * and Refresh then shows the costs. Requirements only needs a chosen law, and Confirm places a new
 * referendum on this week, charges the party and autosaves. Modes 2 and 4 show the law with vote
 * bars, running tallies in 2 and final ones in 4, while mode 3 shows the law without any vote.
 * Remove clears the referendum from this week.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

namespace Politics {
    public class UICalendarReferendum : UICalendarPage {
        /// <summary>
        /// The referendum shown. Initialize sets it, and nearly every method reads its Mode, Law or
        /// tallies.
        /// </summary>
        [NonSerialized]
        public _Referendum Element;
        /// <summary>
        /// The law picked in prepare mode. It stays null until a law window's confirm runs, and
        /// Requirements depends on it.
        /// </summary>
        [NonSerialized]
        internal _Law prepareLaw;
        [NonSerialized]
        private UIList uiList;
        [NonSerialized]
        private UILaw uiLaw;
        /// <summary>
        /// Starts at 110 and drops by 10 for each unit of _Week.Distance between the calendar's
        /// current week and this page's week, with a floor of 20. Example: a distance of 3 gives
        /// 80, and a distance of 9 or more gives 20.
        /// </summary>
        internal int CostWithdraw { get { return Mathf.Max(20, 110 - (_Week.Distance(Instance.Country.Calendar.Week, Window.Week) * 10)); } }
        public UIBar            Yes;
        public UIBar            No;
        public Image            Icon;
        public Text             Title;
        public Text             LawName;
        public Transform        LawBox;
        public GameObject       LawObject;
        public GameObject       Cost;
        public Text             CostName;
        public Text             CostMoney;
        public Text             CostBudget;
        public Text             CostTime;
        public GameObject       CostMoneyObject;
        public GameObject       CostBudgetObject;
        public GameObject       CostTimeObject;
        public GameObject       VoteObject;
        public GameObject       Turnout;
        public Text             TurnoutValue;
        public Text             TurnoutPercentage;
        public Text             NoDescription;
        public Text             YesDescription;
        public Transform        Vertical;
        /// <summary>
        /// Created on the first Initialize and reused afterwards, so calling Initialize again on
        /// the same page does not stack law boxes.
        /// </summary>
        [NonSerialized]
        internal UILawBox       Law;
        /// <summary>
        /// Element has to be set first, because every step after it, including Refresh and
        /// RefreshLanguage, reads its Mode, Icon or Law.
        /// </summary>
        internal void Initialize(_Referendum element) {
            Element                             = element;
            Window.SetPosition(-200);
            Icon.sprite                         = Element.Icon.Sprite;
            switch(ID) {
                case 1:
                    // In prepare mode the tutorial shown depends on whether a law is being
                    // written, removed or changed.
                    switch(Element.Mode) {
                        case _Law._Mode.Write:
                            Window.SetTutorial(17);
                            break;
                        case _Law._Mode.Remove:
                            Window.SetTutorial(18);
                            break;
                        case _Law._Mode.Change:
                            Window.SetTutorial(32);
                            break;
                    }
                    break;
                case 2:
                case 4:
                    Window.SetTutorial(35);
                    VoteObject.SetActive(true);
                    if(Law == null) {
                        Law = Instantiate(Lib.Prefab.LawBox, Vertical, false);
                    }
                    Law.Law = Element.Law;
                    Law.Initialize(Window);
                    break;
                case 3:
                    VoteObject.SetActive(false);
                    if(Law == null) {
                        Law = Instantiate(Lib.Prefab.LawBox, Vertical, false);
                    }
                    Law.Law = Element.Law;
                    Law.Initialize(Window);
                    break;
            }
            Refresh();
            RefreshLanguage();
        }
        internal override void Refresh() {
            switch(ID) {
                case 1:
                    LawObject.SetActive(true);
                    if(prepareLaw != null) {
                        Cost.SetActive(true);
                        // The money cost is fixed at 20, the same amount Confirm takes from the
                        // party.
                        CostMoney.text  = 20.ToString();
                        CostBudget.text = prepareLaw.CostBudget.ToString();
                        CostMoneyObject.SetActive(true);
                        CostBudgetObject.SetActive(true);
                        
                        switch(Element.Mode) {
                            // Only Write shows a time cost, and zero or fewer turns are shown as
                            // "-". Remove shows money and budget only, and Change sets no time
                            // field here.
                            case _Law._Mode.Write:  CostTimeObject.SetActive(true); CostTime.text = prepareLaw.CostTurns > 0 ? prepareLaw.CostTurns.ToString() : "-"; break;
                            case _Law._Mode.Remove:                                                                                                                 break;
                        }
                    }
                    break;
                case 2:
                    Turnout.SetActive(true);
                    TurnoutValue.text               = Element.displayTurnout.ToString("F0");
                    // Turnout is shown as a count and as a share of Suffrage. Example: 4500 out of
                    // 6000 shows 75.0%.
                    TurnoutPercentage.text          = (Element.displayTurnout / Element.Suffrage * 100f).ToString("F1") + "%";
                    int width                       = 200;
                    // If both final tallies are zero, leading and total are 0 and the bars and
                    // percentages divide by zero.
                    float leading                   = Element.Yes >= Element.No ? Element.Yes : Element.No;
                    float total                     = Element.Yes + Element.No;
                    Yes.Set(Element.displayVotes[0] / leading * width);
                    Yes.Value.text                  = Element.displayVotes[0].ToString("F0");
                    Yes.Percentage.text             = (Element.displayVotes[0] / total * 100f).ToString("F1") + "%";
                    No.Set(Element.displayVotes[1] / leading * width);
                    No.Value.text                   = Element.displayVotes[1].ToString("F0");
                    No.Percentage.text              = (Element.displayVotes[1] / total * 100f).ToString("F1") + "%";
                    break;
                case 4:
                    Turnout.SetActive(true);
                    TurnoutValue.text               = Element.Turnout.ToString("F0");
                    // The cast to float keeps the division from being an integer division.
                    TurnoutPercentage.text          = ((float)Element.Turnout / Element.Suffrage * 100f).ToString("F1") + "%";
                    int finalWidth                  = 200;
                    // The leading side fills the full 200 and the other side is drawn in
                    // proportion. Example: Yes 600 and No 400 give bars of 200 and about 133. The
                    // percentages come from Element's own fields.
                    float finalLeading              = Element.Yes >= Element.No ? Element.Yes : Element.No;
                    Yes.Set(Element.Yes / finalLeading * finalWidth);
                    Yes.Value.text                  = Element.Yes.ToString();
                    Yes.Percentage.text             = Element.YesPercentage.ToString("F1") + "%";
                    No.Set(Element.No / finalLeading * finalWidth);
                    No.Value.text                   = Element.No.ToString();
                    No.Percentage.text              = Element.NoPercentage.ToString("F1") + "%";
                    break;
                case 3:
                    // Mode 3 shows the law only, so no tallies are drawn.
                    break;
            }

            Window.Calendar.Game.RefreshTurn();
        }
        /// <summary>
        /// Change mode sets no title and no vote descriptions here. Only the law and cost labels
        /// apply to it.
        /// </summary>
        internal override void RefreshLanguage() {
            LawName.text        = Language.System.Law;
            CostName.text       = Language.System.Cost;
            switch(Element.Mode) {
                case _Law._Mode.Write:
                    Title.text                  = Language.System.Referendum;
                    NoDescription.text          = Language.System.Decline;
                    YesDescription.text         = Language.System.Approve;
                    break;
                case _Law._Mode.Remove:
                    Title.text                  = Language.System.Referendum;
                    NoDescription.text          = Language.System.Keep;
                    YesDescription.text         = Language.System.Abolish;
                    break;
                case _Law._Mode.Change:
                    break;
            }
        }

        /// <summary>
        /// Only one list of laws is built, the one for Element.Mode, sorted by law name.
        /// </summary>
        public void OpenLaws() {
            uiList = Instantiate(Lib.Prefab.List, Window.Transform, false);
            Window.Windows.Add(uiList);
            uiList.Open(Window);

            List<_Law> Laws = null;
            switch(Element.Mode) {
                case _Law._Mode.Write:  Laws = Instance.Country.AvailableLawsWrite.OrderBy(x => x.Data.Name).ToList(); break;
                case _Law._Mode.Remove: Laws = Instance.Country.AvailableLawsRemove.OrderBy(x => x.Data.Name).ToList(); break;
                case _Law._Mode.Change: Laws = Instance.Country.AvailableLawsChange.OrderBy(x => x.Data.Name).ToList(); break;
            }
            foreach(_Law l in Laws) {
                UILawBox box = Instantiate(Lib.Prefab.LawBox, uiList.Directory, false);
                box.Law = l;
                box.RefreshStart();
                // Clicking a box opens a law window inside the list and registers it in the list's
                // Windows. The law's lawmaker is set to the party leader on the same object that
                // later becomes prepareLaw.
                box.Action = delegate () {
                    uiLaw = Instantiate(Lib.Prefab.Law, uiList.Transform, false);
                    uiList.Windows.Add(uiLaw);
                    uiLaw.Law = l;
                    uiLaw.Law.Lawmaker = Instance.Party.Leader;
                    uiLaw.ConfirmAction = delegate () {
                        // prepareLaw is tested before it is overwritten, so the box of the
                        // previous choice at child 0 of LawBox is destroyed and only one chosen
                        // box remains.
                        if(prepareLaw != null) { Destroy(LawBox.GetChild(0).gameObject); }
                        prepareLaw  = box.Law;

                        // For writing, the first available amendment is attached automatically.
                        // Each opening of the list holds new law objects, so choosing the same law
                        // again attaches one amendment, not another.
                        if(Element.Mode == _Law._Mode.Write && Instance.Country.AvailableAmendments(prepareLaw).Count > 0) {
                            _Amendment amendment    = Instance.Country.AvailableAmendments(prepareLaw)[0];
                            prepareLaw.Amendments.Add(amendment);
                        }

                        // The chosen box moves into LawBox and stops receiving raycasts. Refresh
                        // then shows its costs, and the whole list closes, which also closes the
                        // law window opened inside it.
                        box.transform.SetParent(LawBox, false);
                        box.Button.targetGraphic.raycastTarget = false;
                        Refresh();
                        uiList.Close();
                    };
                    // The window is opened only after ConfirmAction is assigned.
                    uiLaw.Open(uiList);
                };
            }
        }
        /// <summary>
        /// Clears this week's calendar entry and redraws that week's cell in the calendar strip
        /// before the window closes and the game autosaves.
        /// </summary>
        internal void Remove() {
            Window.Week.Element = null;
            Window.Calendar.Simple.Refresh(Window.Week.ID);
            Window.Close();
            Instance.Save(Instance._Type.Auto);
        }
        /// <summary>
        /// True only when a law has been chosen and the mode is one of the three known ones.
        /// </summary>
        internal bool Requirements() {
            switch(Element.Mode) {
                case _Law._Mode.Write: case _Law._Mode.Remove: case _Law._Mode.Change:
                    if(prepareLaw != null) {
                        return true;
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Proposing a tax law costs the party a random 0.5 to 1.2 in voters. The new referendum
        /// replaces this week's entry, and the party pays the money cost of 20.
        /// </summary>
        internal void Confirm() {
            switch(Element.Mode) {
                case _Law._Mode.Write:
                    // The tax check applies only when writing a law. Removing or changing a law
                    // costs no voters.
                    if(prepareLaw.Data.Type == _Law._Type.TAX) { Instance.Party.RemoveVoters(_Random.Range(0.5f, 1.2f)); }
                    break;
                case _Law._Mode.Remove:
                    break;
                case _Law._Mode.Change:
                    break;
            }
            // The referendum is built from the mode, the prepared law with any amendment attached
            // to it, and the party leader.
            Instance.Country.Calendar.Add(new _Referendum(Element.Mode, prepareLaw, Instance.Party.Leader), Window.Week.Turn, _Calendar.Mode.Replace);
            Instance.Party.RemoveMoney(20);
            Window.Close();
            Instance.Save(Instance._Type.Auto);
        }
    }
}
