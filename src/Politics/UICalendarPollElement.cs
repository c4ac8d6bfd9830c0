/*
 * Holds the widgets of one poll result row: party icon and acronym, paired ideology value and
 * sprite slots, and an optional percentage label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics {
    public class UICalendarPollElement : UIElement {
        public Image PartyIcon;
        public Text Acronym;
        public Text[] Values;
        public Image[] Sprites;
        public GameObject PercentageObject;
        public Text Percentage;
    }
}
