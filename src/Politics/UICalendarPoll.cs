/*
 * Shows a poll page of the calendar in one of several modes picked by the page ID. Mode 1 lets the
 * player choose a poll template and see its price. Modes 2 and 4 draw the results of Poll
 * according to Poll.ID, and mode 3 shows the results panel without drawing anything into it.
 * OpenPolls lists the country's poll templates, and picking one stores it in preparePoll, moves
 * its box into prepareBox and refreshes to show the cost. Requirements then checks that a template
 * is chosen and affordable, and Confirm schedules the poll, charges for it, closes the window and
 * autosaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Politics {
    public class UICalendarPoll : UICalendarPage {
        /// <summary>
        /// The poll whose results are drawn. Initialize sets it for the view modes, and Confirm
        /// sets it from the chosen template. It must be set before Refresh or RefreshLanguage run
        /// in any mode other than 1, because both read Poll.ID there.
        /// </summary>
        [NonSerialized]
        public _Poll                Poll;
        public GameObject           Prepare;
        public GameObject           View;
        public UIGraph              Graph;
        public GameObject           Range;
        public Text                 RangeName;
        public Text                 RangeValue;
        public GameObject           Cost;
        public Text                 CostName;
        public Text                 MoneyCost;
        public Text                 prepareTitle;
        public Transform            prepareBox;
        public Text                 viewTitle;
        public Transform            viewDirectory;
        public Text                 QuestionName;
        /// <summary>
        /// The template picked in prepare mode. It stays null until a box from OpenPolls is chosen,
        /// and it drives both the cost display and Requirements.
        /// </summary>
        [NonSerialized]
        internal _PollData          preparePoll;
        /// <summary>
        /// Holds only the most recently created law box. Earlier boxes are found and destroyed
        /// through viewDirectory instead.
        /// </summary>
        private UILawBox            lawbox;
        public UICalendarPollElement ElementPrefab;
        /// <summary>
        /// The result rows drawn for poll kinds 1 and 3, kept so the next Refresh can destroy them
        /// before drawing new ones.
        /// </summary>
        internal List<UICalendarPollElement> Elements;
        /// <summary>
        /// Poll is assigned before both refresh calls because they branch on Poll.ID. Layout is
        /// done first, and text labels are set afterwards.
        /// </summary>
        internal void Initialize(_Poll e) {
            Poll = e;
            Refresh();
            RefreshLanguage();
        }
        internal override void Refresh() {
            switch(ID) {
                case 1:
                    Window.SetTutorial(8);
                    Prepare.SetActive(true);
                    View.SetActive(false);
                    // The cost panel stays hidden until a template is chosen. The price depends on
                    // the template and on this week's turn.
                    if(preparePoll != null) {
                        Cost.SetActive(true);
                        MoneyCost.text = _Poll.Price(preparePoll, Window.Week.Turn).ToString();
                    }
                    break;
                case 2:
                case 4:
                    Prepare.SetActive(false);
                    View.SetActive(true);

                    // Earlier rows and law boxes are destroyed with their GameObjects before new ones
                    // are drawn.
                    if(Elements != null) { foreach(UICalendarPollElement element in Elements) { Destroy(element.gameObject); } }
                    foreach(UILawBox box in viewDirectory.GetComponentsInChildren<UILawBox>()) { Destroy(box.gameObject); }
                    // Poll kinds: 1 is ideology counts per party, 2 is a two-sided graph, 3 is
                    // party percentages, 4 and 5 are lists of laws, and 6 is a single value.
                    switch(Poll.ID) {
                        case 1:
                            Elements = new List<UICalendarPollElement>();
                            // Each intData entry is one party row. Index 0 holds the party ID, and
                            // each later index holds one value per ideology, taken in ascending
                            // ideology ID order.
                            foreach(List<int> p in Poll.intData) {
                                UICalendarPollElement element = Instantiate(ElementPrefab, viewDirectory, false);
                                element.PartyIcon.sprite = Instance.Country.Parties.Find(x => x.ID == p[0]).ColorData.Party;
                                element.Acronym.text = Instance.Country.Parties.Find(x => x.ID == p[0]).Acronym;
                                // number walks the ideologies and so gives the offset into p.
                                // counter walks the visible slots, so only positive values are
                                // shown and they are packed left with no gaps. Example: p = [3, 0,
                                // 5, 2] skips the first ideology, puts 5 in slot 0 with the second
                                // ideology's sprite, and puts 2 in slot 1 with the third
                                // ideology's sprite.
                                int number = 0;
                                int counter = 0;
                                foreach(_Ideology i in Instance.Country.Ideologies.OrderBy(x => x.ID)) {
                                    // Filling stops once every Sprites slot is used. Values is
                                    // indexed with the same counter, so it needs at least as many
                                    // entries as Sprites.
                                    if(p[number + 1] > 0 && element.Sprites.Length > counter) {
                                        element.Values[counter].gameObject.SetActive(true);
                                        element.Values[counter].text = p[number + 1].ToString();
                                        element.Sprites[counter].gameObject.SetActive(true);
                                        element.Sprites[counter].sprite = i.Data.Sprite;
                                        counter++;
                                    }
                                    number++;
                                }
                                Elements.Add(element);
                            }
                            break;
                        case 2:
                            Window.SetPosition(-300);
                            Graph.gameObject.SetActive(true);
                            // Only the first floatData entry is drawn. RefreshLanguage names the
                            // two sides of the graph.
                            Graph.Set(Poll.floatData[0]);
                            break;
                        case 3:
                            Elements = new List<UICalendarPollElement>();
                            // Row count follows floatData, and intData[i][0] must hold the party
                            // for the same index.
                            for(int i = 0; i < Poll.floatData.Count; i++) {
                                UICalendarPollElement element = Instantiate(ElementPrefab, viewDirectory, false);
                                element.PartyIcon.sprite = Instance.Country.Parties.Find(x => x.ID == Poll.intData[i][0]).ColorData.Party;
                                element.Acronym.text = Instance.Country.Parties.Find(x => x.ID == Poll.intData[i][0]).Acronym;
                                element.PercentageObject.SetActive(true);
                                element.Percentage.text = Poll.floatData[i].ToString("F1") + "%";
                                Elements.Add(element);
                            }
                            break;
                        case 4:
                            // intData[i][0] is an index into Lib.Laws. Each box gets its own _Law
                            // built from that library entry.
                            for(int i = 0; i < Poll.intData.Count; i++) {
                                lawbox = Instantiate(Lib.Prefab.LawBox, viewDirectory, false);
                                lawbox.Law = new _Law(Lib.Laws[Poll.intData[i][0]]);
                                lawbox.Initialize(Window);
                            }
                            Window.SetPosition(-300);
                            break;
                        case 5:
                            for(int i = 0; i < Poll.intData.Count; i++) {
                                lawbox = Instantiate(Lib.Prefab.LawBox, viewDirectory, false);
                                lawbox.Law = new _Law(Lib.Laws[Poll.intData[i][0]]);
                                lawbox.Initialize(Window);
                            }
                            Window.SetPosition(-300);
                            break;
                        case 6:
                            Range.SetActive(true);
                            // Only the first value of the first entry is shown. RefreshLanguage
                            // labels it as an age.
                            RangeValue.text = Poll.intData[0][0].ToString();
                            Window.SetPosition(-300);
                            break;
                    }
                    break;
                case 3:
                    Window.SetPosition(-500);
                    Prepare.SetActive(false);
                    View.SetActive(true);
                    break;
            }

            // Runs after every mode, including an unmatched ID.
            Window.Calendar.Game.RefreshTurn();
        }
        internal override void RefreshLanguage() {
            // Mode 1 labels the prepare panel. Every other mode titles the page with the first
            // text of Language.Polls at Poll.ID, and poll kinds 2 and 6 also label their graph
            // sides or range.
            switch(ID) {
                case 1:
                    CostName.text = Language.System.Cost;
                    prepareTitle.text = Language.Description.NewPoll;
                    QuestionName.text = Language.System.Question;
                    break;
                default:
                    viewTitle.text = Language.Polls[Poll.ID].Elements[0];
                    switch(Poll.ID) {
                        case 2:
                            Graph.BackgroundName.text = Language.System.Man;
                            Graph.OvergroundName.text = Language.System.Woman;
                            break;
                        case 6:
                            RangeName.text = Language.System.Age;
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// The list is registered in Window.Windows when it opens. Each of the country's poll
        /// templates gets a box whose click handler makes it the chosen template.
        /// </summary>
        public void OpenPolls() {
            UIList List = Instantiate(Lib.Prefab.List, Window.Transform, false);
            Window.Windows.Add(List);
            List.Open(Window);
            foreach(_PollData pollData in Instance.Country.Polls) {
                UIPollBox PollBox = Instantiate(Lib.Prefab.PollBox, List.Directory, false);
                PollBox.Poll = pollData;
                PollBox.RefreshStart();
                PollBox.Action = delegate () {
                    // preparePoll is tested before it is overwritten, so the box of the previous
                    // choice, at child 0 of prepareBox, is destroyed. This keeps exactly one
                    // chosen box in the prepare area.
                    if(preparePoll != null) { Destroy(prepareBox.GetChild(0).gameObject); }
                    preparePoll = PollBox.Poll;
                    PollBox.transform.SetParent(prepareBox, false);
                    // The moved box stops receiving raycasts, so clicking it in the prepare area
                    // does nothing.
                    PollBox.Button.targetGraphic.raycastTarget = false;
                    Refresh();
                    List.Close();
                };
            }
        }
        internal bool Requirements() {
            // True only when a template is chosen and the party's money is at least its price for
            // this week's turn. Money exactly equal to the price passes.
            if(preparePoll && Instance.Party.Money >= _Poll.Price(preparePoll, Window.Week.Turn)) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Meant to run after Requirements returns true. The poll is added to the calendar in
        /// Replace mode for this week's turn, and its price is then recomputed from the same
        /// template, stored as Expenditure and taken from the party. The window closes before the
        /// autosave.
        /// </summary>
        internal void Confirm() {
            Poll = new _Poll(preparePoll);
            Instance.Country.Calendar.Add(Poll, Window.Week.Turn, _Calendar.Mode.Replace);
            Poll.Expenditure = _Poll.Price(preparePoll, Window.Week.Turn);
            Instance.Party.RemoveMoney(Poll.Expenditure);
            Window.Close();
            Instance.Save(Instance._Type.Auto);
        }
    }
}
