/*
 * Inspector-held references to the top-level UI screens, plus the canvas scaler, the root canvas
 * transform and separate canvas groups for menu and game. Code reaches them through Lib.UI once
 * Lib.Load has copied this component into that static.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Politics
{
	public class LibUI : MonoBehaviour
	{
		public UIMain Main;
		public UISettings Settings;
		public UIAbout About;
		public UIStatistics Statistics;
		public UIUnlock Unlock;
		public UIGenuine Genuine;
		public UIRate Rate;
		public UINewgame Newgame;
		public UILoadgame Loadgame;
		public UIStandard Standard;
		public UIAdvanced Advanced;
		public UINews News;
		public UIPause Pause;
		public UIFeedback Feedback;
		public UIContributors Contributors;
		public UIGame Game;
		public UIParties Parties;
		public UICustomParty CustomParty;
		public UICountries Countries;
		public UIMissions Missions;
		public UICountryInfo CountryInfo;
		public UIEnd End;
		public UILanguages Languages;
		public UITutorial Tutorial;
		public UIDebug Debug;
		public UIBenchmark Benchmark;
		public UIBenchmarking Benchmarking;

		public CanvasScaler Canvas;
		public RectTransform CanvasTransform;
		public CanvasGroup MenuCanvas;
		public CanvasGroup GameCanvas;
	}
}
