/*
 * Draws a horizontal strip of week cells for the current calendar year and animates it as weeks
 * pass. Initialize builds Number cells starting at the current week, or the last Number weeks near
 * the year's end, with the current week drawn large. Forward is a coroutine for one week's
 * advance. At week 1 it starts a new year and rebuilds the strip. While the strip can still
 * scroll, it appends a cell, slides the strip left and drops the first cell. Near the year's end
 * it only moves the large size from the previous cell to the current one. Every path ends by
 * clearing Instance.RCalendar.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Politics {
    public class UICalendarSimple : UIWindow {
        public RectTransform Directory;
        public UICalendarElement Element;
        public UICalendar Calendar;
        public List<UICalendarElement> Elements;

        /// <summary>
        /// Builds a new list on each access. Index i holds the week whose ID is i + 1, which both
        /// Initialize and Forward rely on.
        /// </summary>
        internal static List<_Week> Weeks { get { return Instance.Country.Calendar.Year.Weeks.ToList(); } }
        /// <summary>
        /// The number of visible cells, never fewer than 6.
        /// </summary>
        internal static int Number          { get { return Mathf.Max(6, _Math.RoundDown(UI.wh * 12f)); } }
        private static float referenceSize  { get { return Mathf.Max(UI.refWidth, UI.wh * UI.refHeight); } }
        /// <summary>
        /// One big cell plus Number - 1 default cells add up to exactly referenceSize, because the
        /// 1.3 / Number share given to the big cell is taken back evenly from the others.
        /// </summary>
        private static float defaultSize    { get { return ((referenceSize / (Number - 1)) - ((referenceSize / (Number - 1)) * 1.3f / Number)); } }
        private static float bigSize        { get { return (referenceSize / Number) * 1.3f; } }
        internal void Initialize() {
            if(Elements != null) { foreach(UICalendarElement t in Elements) { Destroy(t.gameObject); } }
            Elements = new List<UICalendarElement>();
            UICalendarElement element;
            int initial = Instance.Week - 1;
            // With Number 6 and week 10, cells for weeks 10 to 15 are built. At week 48, 48 + 5
            // passes 52, so weeks 47 to 52 are built instead.
            if(Instance.Week + Number - 1 <= 52) {
                for(int i = initial; i < Instance.Week + Number - 1; i++) {
                    element = Instantiate(Element, Directory, false);
                    element.Week = Weeks[i];
                    element.Size(defaultSize);
                    element.Initialize();
                    Elements.Add(element);
                }
            } else {
                for(int i = 52 - Number; i < 52; i++) {
                    element = Instantiate(Element, Directory, false);
                    element.Week = Weeks[i];
                    element.Size(defaultSize);
                    element.Initialize();
                    Elements.Add(element);
                }
            }
            // The current week always falls inside the built range, so the lookup finds a cell to
            // enlarge.
            Elements.Find(x => x.Week.ID == Instance.Week).Size(bigSize);
        }
        internal void Refresh(int id) {
            // Only redraws the week if its cell is currently shown.
            if(Elements.Any(x => x.Week.ID == id)) { Elements.Find(x => x.Week.ID == id).Initialize(); }
        }
        internal IEnumerator Forward() {
            // At week 1 the calendar plans ahead, adds the next year, selects the calendar's year
            // and rebuilds the strip, with no animation.
            if(Instance.Week == 1) {
                Instance.Country.Calendar.Plan();
                Instance.Country.Calendar.Years.Add(new _Year(Instance.Country.Calendar, Instance.Year + 1));
                Calendar.SelectedYear = Instance.Country.Calendar.Year;
                Initialize();
                Instance.RCalendar = null;
                yield break;
            }
            // The new cell shows the week Number - 1 ahead. The next cell grows toward bigSize
            // while the strip slides left by one big width, which takes about 0.36 seconds because
            // each frame moves 2.75 times the frame time in bigSize widths.
            if(Instance.Week + Number - 1 <= 52) {
                Elements[0].Refresh();
                UICalendarElement element = Instantiate(Element, Directory, false);
                element.Week = Weeks[Instance.Week + Number - 2];
                element.Size(defaultSize);
                element.Initialize();
                Elements.Add(element);
                while(true) {
                    float v = Time.smoothDeltaTime * 2.5f;
                    Elements[1].Size(Elements[1].Layout.preferredHeight + v * bigSize * 0.3f);
                    if(Elements[1].Layout.preferredHeight > bigSize) { Elements[1].Size(bigSize); }
                    Directory.anchoredPosition = new Vector2(Directory.anchoredPosition.x - (v * bigSize * 1.1f), 0f);
                    if(Directory.anchoredPosition.x <= -bigSize) {
                        Elements[1].Size(bigSize);
                        Directory.anchoredPosition = new Vector2(-bigSize, 0f);
                        yield return null;
                        break;
                    }
                    yield return null;
                }
                // Once the slide ends, the outgoing first cell is destroyed and the strip is reset
                // to 0. This leaves Number cells with the current week first.
                element = Elements[0];
                Elements.Remove(element);
                Destroy(element.gameObject);
                Elements[0].Size(bigSize);
                Directory.anchoredPosition = new Vector2(0f, 0f);
                Instance.RCalendar = null;
                yield return null;
                yield break;
            }
            // The strip no longer scrolls here. Example: with Number 6 the cells hold weeks 47 to
            // 52, so at week 49 pos is 2, and the current cell grows while the previous one
            // shrinks back to defaultSize.
            int pos = Instance.Week - (52 - Number + 1);
            Elements[pos - 1].Refresh();
            while(true) {
                float v = Time.smoothDeltaTime * 2.5f;
                Elements[pos].Size(Elements[pos].Layout.preferredHeight + v * bigSize * 0.3f);
                if(Elements[pos].Layout.preferredHeight >= bigSize) { Elements[pos].Size(bigSize); }
                Elements[pos - 1].Size(Elements[pos - 1].Layout.preferredHeight - (v * bigSize * 0.3f));
                if(Elements[pos - 1].Layout.preferredHeight <= defaultSize) { Elements[pos - 1].Size(defaultSize); break; }
                yield return null;
            }
            Elements[pos].Size(bigSize);
            Elements[pos - 1].Size(defaultSize);
            Instance.RCalendar = null;
            yield return null;
            yield break;
        }
    }
}
