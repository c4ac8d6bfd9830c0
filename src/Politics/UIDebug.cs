/*
 * Draws a developer overlay with IMGUI and runs an automatic play loop. OnGUI draws UI mode,
 * screen size and frame timing; while a game is on, it also shows turn timing, suffrage, research
 * counts, party standings and a box that runs named entries from UIGame.Keys. Switch turns the
 * overlay on and off together with the Calculate coroutine, which smooths the frame time that
 * OnGUI shows. SwitchAuto starts or stops the Auto coroutine on Main.Mono, which plays turns and
 * answers calendar votes at random. Both switches also set the static Record flag.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Dorranix;
using System.Linq;
namespace Politics
{
    public class UIDebug : MonoBehaviour
    {
        /// <summary>
        /// Smoothed frame time in seconds, written by Calculate and read by OnGUI. It stays 0 until
        /// Calculate first runs, so the fps figure is then float infinity.
        /// </summary>
        private float deltaTime;
        /// <summary>
        /// Holds the running Calculate enumerator so Switch can stop that same coroutine.
        /// </summary>
        private IEnumerator RCalculate;
        /// <summary>
        /// Holds the running Auto coroutine; null means auto play is off, and SwitchAuto uses this
        /// to decide whether to start or stop.
        /// </summary>
        private IEnumerator RAuto;
        /// <summary>
        /// Set true while the overlay or auto play is switched on, and false when either is
        /// switched off.
        /// </summary>
        internal static bool Record;
        internal enum _AutoType
        {
            Logic,
            Benchmark,
            Random
        }
        private string inputKey = string.Empty;
        /// <summary>
        /// Unity calls OnGUI only while the component is enabled, so Switch hiding the overlay also
        /// stops this drawing.
        /// </summary>
        private void OnGUI()
        {
            GUI.skin = Main.Engine.GameSkin;
            GUILayout.BeginArea(new Rect(UI.w * 0.05f, UI.h * 0.1f, UI.w * 0.9f, UI.h * 0.8f));
            GUILayout.BeginVertical();
            GUILayout.Label("UI: " + UI.Mode.ToString() + "  " + Screen.width + "x" + Screen.height);
            if (UI.Navigation.inGame == true)
            {
                GUILayout.Label("Game: " + Instance.Data.Mode.ToString());
                GUILayout.Space(UI.h * 0.015f);
                GUILayout.Label("Turns: " + Instance.Turn + " | Year: " + Instance.Year + " Week: " + Instance.Week);
                GUILayout.Label("Turn time: " + Engine.BenchmarkTurn.TotalMilliseconds.ToString("000") + "ms  | Average: " + Engine.BenchmarkAverage.ToString("000") + "ms");
                GUILayout.Space(UI.h * 0.015f);
                GUILayout.Label("Suffrage: " + Instance.Country.SuffrageCitizens.Count + " (" + (Instance.Country.Suffrage * 100f).ToString("F1") + "%)" + " Turnout: " + Instance.Country.TurnoutElectionCitizens.Count + " (" + Instance.Country.TurnoutElection.ToString("F1") + "%)");
                GUILayout.Label("Researches: " + Instance.Country.Researches.Count + "  Available: " + Instance.Country.ResearchesAvailable.Count + "  Total: " + Lib.Researches.Count);
                GUILayout.Label("Trend:   Ideologies: " + Instance.Country.Ideologies[0] + "  Sex: " + Instance.Country.Trends.presidentSex);
                if (Instance.Data.disableEvents)
                {
                    GUILayout.Label("Events: disabled");
                }
                if (Instance.Data.sandbox)
                {
                    GUILayout.Space(UI.h * 0.015f);
                    GUILayout.Label("Budget: " + Instance.Country.Budget);
                    GUILayout.Label("Money: " + Instance.Party.Money);
                    GUILayout.Label("Black: " + Instance.Party.Black);
                }
                GUILayout.Space(UI.h * 0.015f);
                // Parties are listed from most to fewest voters; the Sum line below totals the
                // same Voters values for comparison.
                foreach (_Party P in Instance.Country.Parties.OrderByDescending(x => x.Voters))
                {
                    GUILayout.BeginHorizontal();
                    GUILayout.Label(P.Name + ": " + P.Voters.ToString("F2") + "% (" + P.Activists.Count + ", " + P.Lawmakers.Count + ")");
                    GUILayout.Label(" Relation: " + Instance.Country.RelationsParties.Value(Instance.Party, P));
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                }
                GUILayout.Label("Sum: " + Instance.Country.Parties.Sum(x => x.Voters).ToString("F2") + "%");
                GUILayout.Space(UI.h * 0.015f);
                GUILayout.Label("FileName: " + Path.GetFileName(Instance.Data.Directory) + " Build: " + Instance.Data.Build);
                GUILayout.Space(UI.h * 0.015f);
                GUILayout.BeginHorizontal();
                inputKey = GUILayout.TextField(inputKey, GUILayout.Width(150), GUILayout.Height(60));
                // Runs the UIGame.Keys entry named by the typed text; a name not in the dictionary
                // runs nothing.
                if (GUILayout.Button("OK", GUILayout.Width(150), GUILayout.Height(60)) && inputKey.Length > 0 && UIGame.Keys.ContainsKey(inputKey))
                {
                    UIGame.Keys[inputKey]();
                }
                if (GUILayout.Button("CLEAR", GUILayout.Width(150), GUILayout.Height(60)))
                {
                    inputKey = string.Empty;
                }
                GUILayout.EndHorizontal();
                GUILayout.Space(UI.h * 0.015f);
            }
            // Converts the smoothed frame time, for example 0.02 s gives 20.0 ms and 50 fps.
            float M = deltaTime * 1000.0f;
            float F = 1.0f / deltaTime;
            GUILayout.Label("Unity3d: " + Application.unityVersion);
            GUILayout.Label("FPS: " + string.Format("{0:0.0} ms ({1:0.} fps)", M, F));
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
        private IEnumerator Calculate()
        {
            while (true)
            {
                // Moves the average 10% of the way toward the latest frame time each step, for
                // example 0.020 with a new 0.030 gives 0.021, so single spikes barely show.
                deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
                yield return _Routine.Wait05;
            }
        }
        /// <summary>
        /// Toggles the overlay; turning it on starts a new Calculate coroutine and keeps it in
        /// RCalculate for the later stop.
        /// </summary>
        internal void Switch()
        {
            if (enabled)
            {
                enabled = false;
                Record = false;
                StopCoroutine(RCalculate);
            }
            else
            {
                enabled = true;
                Record = true;
                StartCoroutine(RCalculate = Calculate());
            }
        }
        /// <summary>
        /// Acts as a toggle: with no Auto running it locks navigation, clears benchmark data and
        /// starts Auto; otherwise it undoes the type-specific settings and stops Auto. The undo
        /// step depends on the type passed, so the stopping call must pass the type used to start.
        /// </summary>
        internal void SwitchAuto(_AutoType type)
        {
            if (RAuto == null)
            {
                UI.Navigation.Lock();
                Engine.Benchmark.Clear();
                switch (type)
                {
                    case _AutoType.Benchmark:
                        // A target of 0 is passed here; the stop branch sets it back to
                        // Settings.frameRate.
                        Application.targetFrameRate = 0;
                        Lib.UI.Benchmarking.gameObject.SetActive(true);
                        break;
                    case _AutoType.Logic:
                        Log.EDITOR("AUTO Start");
                        break;
                }
                // Started on Main.Mono, so the stop branch calls StopCoroutine on Main.Mono as
                // well; Unity stops a coroutine only through the MonoBehaviour that started it.
                Main.Mono.StartCoroutine(RAuto = Auto(type));
                Record = true;
            }
            else
            {
                switch (type)
                {
                    case _AutoType.Benchmark:
                        Application.targetFrameRate = Settings.frameRate;
                        Lib.UI.Benchmarking.gameObject.SetActive(false);
                        break;
                    case _AutoType.Logic:
                        Log.EDITOR("AUTO Stop");
                        break;
                }
                UI.Navigation.Unlock();
                Main.Mono.StopCoroutine(RAuto);
                RAuto = null;
                Record = false;
            }
        }
        private IEnumerator Auto(_AutoType type)
        {
            // The benchmark waits once before the first turn.
            switch (type)
            {
                case _AutoType.Benchmark:
                    yield return _Routine.Wait05;
                    break;
            }
            while (true)
            {
                // Each pass plays one turn, then answers the calendar page if one with ID 2 is
                // open.
                Instance.Game.Turn();
                // The implicit Unity object checks make sure the window and page exist before ID
                // is read.
                if (Instance.Game.Calendar.currentWindow && Instance.Game.Calendar.currentWindow.currentPage && Instance.Game.Calendar.currentWindow.currentPage.ID == 2)
                {
                    yield return _Routine.Wait02;
                    if (Instance.Game.Calendar.currentWindow.currentPage is UICalendarPerson)
                    {
                        // _Random.Range excludes its maximum, so every candidate can be picked.
                        Instance.Game.Calendar.currentWindow.currentPage.Vote(_Random.Range(0, ((UICalendarPerson)Instance.Game.Calendar.currentWindow.currentPage).Element.Candidates.Count));
                    }
                    else if (Instance.Game.Calendar.currentWindow.currentPage is UICalendarResearch)
                    {
                        // Picks a random research index in 0 to Count - 1.
                        Instance.Game.Calendar.currentWindow.currentPage.Vote(_Random.Range(0, ((UICalendarResearch)Instance.Game.Calendar.currentWindow.currentPage).Element.Researches.Count));
                    }
                    else
                    {
                        // Other pages get 0 or 1, since the maximum 2 is excluded.
                        Instance.Game.Calendar.currentWindow.currentPage.Vote(_Random.Range(0, 2));
                    }
                }
                // A negative budget is raised by the size of the balance, for example -100 with a
                // balance of -30 becomes -70, so the loop keeps going.
                if (Instance.Country.Budget < 0)
                {
                    Instance.Country.Budget += Math.Abs(Instance.Country.BudgetBalance);
                }
                switch (type)
                {
                    case _AutoType.Benchmark:
                        yield return _Routine.Wait05;
                        // At turn 52 the benchmark moves to the Benchmark window and calls
                        // SwitchAuto, which finds RAuto set and takes the stop branch, restoring
                        // the frame rate and unlocking navigation before this coroutine ends.
                        if (Instance.Turn == 52)
                        {
                            UI.Navigation.Move(Lib.UI.Game, UI.Direction.FORWARD, Lib.UI.Benchmark);
                            SwitchAuto(_AutoType.Benchmark);
                            yield break;
                        }
                        break;
                    case _AutoType.Logic:
                        yield return _Routine.Wait04;
                        break;
                }
            }
        }
    }
}
