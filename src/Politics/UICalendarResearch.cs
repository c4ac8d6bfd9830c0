/*
 * Shows a calendar page where lawmakers vote between up to three researches. Initialize places the
 * window by the number of researches, then fills one research panel per entry. Pages 2 and 4 add
 * colored vote buttons, and page 3 shows the panels without buttons. Vote starts the vote once and
 * swaps the button icons for counts, and Refresh copies the running values into those counts.
 * Researches.Count must not exceed the length of the widget arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Politics {
    public class UICalendarResearch : UICalendarPage {
        [NonSerialized]
        public _VoteResearch Element;
        public Transform ResearchesDirectory;
        public GameObject[] ResearchesObject;
        public UIResearchElement[] Researches;
        public UIVote[] Votes;
        internal void Initialize(_VoteResearch element) {
            Element = element;
            // The first position is overwritten right away: one research (or any count other than
            // 2 or 3) gives -570, two give -520, and three give -470.
            Window.SetPosition(-470);
            switch(Element.Researches.Count) {
                case 1:  default: Window.SetPosition(-570); break;
                case 2: Window.SetPosition(-520); break;
                case 3: Window.SetPosition(-470); break;
            }
            Window.SetTutorial(34);

            switch(ID) {
                case 1: break;
                case 2: case 4:
                    // After a vote has already been cast, each button shows the number of
                    // lawmakers on that research instead of its icon.
                    if(Element.Checked) {
                        for(int i = 0; i < Element.Researches.Count; i++) {
                            Votes[i].Count.text = Element.Data[i].Lawmakers.Count.ToString();
                            Votes[i].Icon.gameObject.SetActive(false);
                            Votes[i].Count.gameObject.SetActive(true);
                        }
                    }
                    for(int i = 0; i < Element.Researches.Count; i++) {
                        ResearchesObject[i].SetActive(true);
                        Researches[i].Research  = Element.Researches[i];
                        Researches[i].Mode      = 1;
                        Researches[i].Initialize(Window);

                        // The first button is green, and the second and third are white blended
                        // 70% toward blue and toward red.
                        switch(i) {
                            case 0: Votes[i].Button.image.color = Color.green;                                      break;
                            case 1: Votes[i].Button.image.color = Color.Lerp(Color.white, Color.blue, 0.7f);        break;
                            case 2: Votes[i].Button.image.color = Color.Lerp(Color.white, Color.red, 0.7f);         break;
                        }
                        Votes[i].gameObject.SetActive(true);
                    }
                    break;
                case 3:
                    for(int i = 0; i < Element.Researches.Count; i++) {
                        ResearchesObject[i].SetActive(true);
                        Researches[i].Research  = Element.Researches[i];
                        Researches[i].Mode      = 1;
                        Researches[i].Initialize(Window);

                        Votes[i].gameObject.SetActive(false);
                    }
                    break;
            }
        }
        /// <summary>
        /// Shows the running value for each research. Vote switches the counts into view.
        /// </summary>
        internal override void Refresh() {
            for(int i = 0; i < Element.Researches.Count; i++) {
                Votes[i].Count.text             = Element.displayValues[i].ToString();
            }
        }
        /// <summary>
        /// Ignored once the vote is checked. Every entry in Votes switches to its count, including
        /// hidden ones.
        /// </summary>
        public override void Vote(int n) {
            if(!Element.Checked) {
                Element.vote_begin(n);
                foreach(UIVote a in Votes) {
                    a.Icon.gameObject.SetActive(false);
                    a.Count.gameObject.SetActive(true);
                }
            }
        }
    }
}
