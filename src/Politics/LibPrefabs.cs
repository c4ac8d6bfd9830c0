/*
 * Inspector-assigned prefab references, reached statically through Lib.Prefab once Lib.Load has
 * run. The first group holds whole windows, and the second holds the smaller box and element
 * components that are instantiated repeatedly.
 */
using UnityEngine;

namespace Politics
{
	public class LibPrefabs : MonoBehaviour
	{
		public UIMessage Message;
		public UIHint Hint;
		public UIMission Mission;
		public UILaw Law;
		public UIEvent Event;
		public UIResearch Research;
		public UIPerson Person;
		public UICalendarWindow CalendarWindow;
		public UIList List;
		public UIYearbook Yearbook;

		public UIPersonElement PersonBox;
		public UIEventBox EventBox;
		public UIResearchElement ResearchBox;
		public UIMissionBox MissionBox;
		public UIMessageBox MessageBox;
		public UIMediaBox MediaBox;
		public UIAmendmentBox AmendmentBox;
		public UIPartyBox PartyBox;
		public UIPollBox PollBox;
		public UILawBox LawBox;
		public UIIdeologyBox IdeologyBox;
		public UIYearbookBox YearBookBox;
		public UIBankElement BankElement;

		public UIModel1 Model1;
	}
}
