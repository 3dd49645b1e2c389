/*
 * Rotates a fixed set of news panels. News loaded from disk fills the panels from newsPanelOffset
 * on, and a timer coroutine advances to the next active panel in a loop. Each move animates either
 * a tk2d scroll area or the panels' parent transform. Each active panel gets a centered indicator
 * sprite that is highlighted while it is current. Panels report activation changes through
 * OnStateChange; the handler reassigns indicators and then either shows the no-news panel or jumps
 * to the first active panel. Move stops the running coroutines before starting a transition, and
 * each transition restarts the timer when it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewsUI : MonoBehaviour
{
	public delegate void NewsClick(NewsPanelUI panel);

		//Number of news to show
		[SerializeField]
		private int MAX_NEWS = 3;
		//Time in seconds to show transition between news
		[SerializeField]
		private float transitionTimeSeconds = 0.2f;
		//Time in seconds to show every new
		[SerializeField]
		private float newsTimeSeconds = 3f;
		/// <summary>
		/// Panel index where loaded news starts. Subtracting it from a panel index gives the news
		/// index, and loadNews never fills panels below it.
		/// </summary>
		[SerializeField]
		private int newsPanelOffset;

		//loader for all news
		[SerializeField]
		private NewsLoader loader;

		//Current index into newsItems to show
		private int currentNewsIdx;
		//Current list of News
		private List<News> currentNews = new List<News>();

		//static references to the panels and handlers
		[SerializeField]
		private List<NewsPanelUI> panels = new List<NewsPanelUI>();
		//area to handle swipes
		[SerializeField]
		private Collider swipeArea;
		/// <summary>
		/// When set, transitions drive this area's Value instead of moving the panels' parent
		/// transform.
		/// </summary>
		[SerializeField]
		private tk2dUIScrollableArea scrollArea;

		/// <summary>
		/// True while moveToNextNews runs; Move, MoveNext and MovePrevious ignore calls during that
		/// time.
		/// </summary>
		private bool isTransitioning = false;

		//content transform that holds the panels
		private Transform contentTransform;
		private Vector3 contentInitialPos;
		/// <summary>
		/// World position that the current panel is aligned to in transform mode, taken from the
		/// first panel in Awake.
		/// </summary>
		private Vector3 currentPanelPos;

		/// <summary>
		/// Number of active panels, counted when indicators are assigned. With one or none, the
		/// timer and both manual moves do nothing.
		/// </summary>
		private int activePanels;

		/// <summary>
		/// Indicator positions captured in Awake, used as fixed slots when centering the active
		/// indicators.
		/// </summary>
		private Vector3[] originalPositions;

		[SerializeField]
		private List<tk2dSprite> indicators = new List<tk2dSprite>();
		[SerializeField]
		private Color indicatorNotSelectedColor = new Color(0.4f, 0.4f, 0.4f);
		[SerializeField]
		private Color indicatorSelectedColor = new Color(1f, 1f, 1f);
		[SerializeField]
		private HeartsControl heartsControl;
		[SerializeField]
		private GameObject NoNewsPanel;

		//
		// EVENT HANDLERS
		//
		public event NewsClick News_OnClick;

		#region IndicatorsForPanels
		/// <summary>
		/// Gives each active panel the next indicator in list order, so there must be at least as
		/// many indicators as active panels. The number handed out becomes activePanels.
		/// </summary>
		private void associateIndicatorsToPanels()
		{
			activePanels = 0;

			int inserctionIndex = 0;
			for (int idx = 0; idx < panels.Count; idx++)
			{
				if (panels[idx].gameObject.activeSelf)
				{
					panels[idx].Indicator = indicators[inserctionIndex++];
					panels[idx].Indicator.gameObject.SetActive(true);
				}
			}

			activePanels = inserctionIndex;
		}

		/// <summary>
		/// Moves the first activePanels indicators onto a centered run of the original slots. With
		/// 5 indicators and 3 active panels, offset is 2 - 1 = 1, so indicators 0 to 2 take slots 1
		/// to 3.
		/// </summary>
		private void centerIndicatorsPanels()
		{
			//Centered array offset + insertion offset
			int offset = (indicators.Count >> 1) - (activePanels >> 1);

			int insertIdx = 0;
			for (int i = offset; i < (offset + activePanels); i++)
			{
				indicators[insertIdx++].transform.position = originalPositions[i];
			}
		}
		#endregion

		/// <summary>
		/// Fills panels from the loaded list, hides panels for missing news up to MAX_NEWS, resets
		/// every indicator to unselected, then rebuilds the indicators, which can also change the
		/// current panel. There must be at least MAX_NEWS plus newsPanelOffset panels.
		/// </summary>
		private void loadNews()
		{
			currentNews = loader.LoadFromDisk();
			currentNewsIdx = 0;

			int maxToLoad = Mathf.Min(currentNews.Count, MAX_NEWS);
			for (int idx = 0; idx < maxToLoad; idx++) panels[idx + newsPanelOffset].Populate(currentNews[idx]);

			// With 2 news, MAX_NEWS 3 and offset 1, panels 1 and 2 are filled and panel 3 is
			// deactivated.
			if (currentNews.Count < MAX_NEWS)
				for (int idx = currentNews.Count; idx < MAX_NEWS; idx++) panels[idx + newsPanelOffset].gameObject.SetActive(false);

			for (int i = 0; i < indicators.Count; i++) indicators[i].color = indicatorNotSelectedColor;
			updateIndicators();
		}

		//////////////////////////////////////////////////////////////////////
		#region - Unity Messaging Methods -
		//////////////////////////////////////////////////////////////////////
		private void Awake()
		{
			LoadLanguage.OnLanguageChange += OnLanguageChange;

			// Any panel turning on or off rebuilds the indicators and may move the current panel.
			for (int i = 0; i < panels.Count; i++) panels[i].OnStateChange += updateIndicators;

			originalPositions = new Vector3[indicators.Count];
			for (int i = 0; i < indicators.Count; i++) originalPositions[i] = indicators[i].transform.position;

			// Without a loader this component removes itself and no news logic is set up.
			if (loader)
			{
				if (!scrollArea)
				{
					// In transform mode the panels' parent is what moves, and the first panel's
					// position becomes the anchor that every current panel is aligned to.
					contentTransform = panels[0].transform.parent;
					contentInitialPos = contentTransform.position;
					currentPanelPos = panels[0].transform.position;
				}
				else
					scrollArea.Value = 0f;

				loadNews();
				selectCurrent();
			}
			else
				Destroy(this);
		}

		private void Start()
		{
			// Starts the auto-advance timer; each transition restarts it when it finishes.
			StartCoroutine(showNewsForTime(newsTimeSeconds));
		}
		#endregion


		public void NavigateToNews()
		{
			if (!DeadHunter.is_ui_window_opened)
			{
				// Converts the panel index to a news index. Panels below newsPanelOffset open no
				// URL but still raise News_OnClick.
				int newsIdx = currentNewsIdx - newsPanelOffset;
				if (newsIdx >= 0 && newsIdx < currentNews.Count)
					Application.OpenURL(currentNews[newsIdx].URL);

				if (News_OnClick != null) News_OnClick(panels[currentNewsIdx]);
			}
		}

		/// <summary>
		/// Scans forward to the next enabled panel without wrapping, so nothing happens at the last
		/// one, unlike the timer, which wraps.
		/// </summary>
		public void MoveNext()
		{
			if (isTransitioning || activePanels <= 1)
				return;
			//Discover next active panel idx
			int idx = currentNewsIdx + 1;
			while (idx < panels.Count && !panels[idx].isActiveAndEnabled) idx++;

			if (idx >= panels.Count)
				return;

			Move(idx, 1);
		}

		/// <summary>
		/// Scroll mode maps the index to a Value: with 4 panels and index 2, 2 × 0.25 × 1.5 gives
		/// 0.75. Transform mode shifts the parent along world x by the offset between the current
		/// panel and the anchor.
		/// </summary>
		private void updateScrollingArea()
		{
			if (scrollArea)
			{
				float indicator = currentNewsIdx * (1F / panels.Count);

				scrollArea.Value = indicator * 1.5F;
			}
			else
			{
				Vector3 aux = panels[currentNewsIdx].transform.localPosition;
				Vector3 cpp_local = contentTransform.InverseTransformPoint(currentPanelPos);
				Vector3 auxPos = cpp_local - aux;
				Vector3 finalPos = contentTransform.TransformVector(auxPos);

				contentTransform.transform.Translate(finalPos.x, 0, 0, Space.World);
			}
		}

		/// <summary>
		/// Scans backward to the previous enabled panel and does nothing at the first one.
		/// </summary>
		public void MovePrevious()
		{
			if (isTransitioning || currentNewsIdx <= 0 || activePanels <= 1)
				return;

			int idx = currentNewsIdx - 1;
			while (idx >= 0 && !panels[idx].isActiveAndEnabled) idx--;

			if (idx < 0)
				return;

			Move(idx, -1);

		}

		public void Move(int idx, int inc)
		{
			if (isTransitioning)
				return;

			// Cancels the waiting timer before the transition starts; the transition starts it
			// again when it ends.
			StopAllCoroutines();
			StartCoroutine(moveToNextNews(idx));
		}

		//////////////////////////////////////////////////////////////////////
		//NEWS UI LOGIC																		//
		//////////////////////////////////////////////////////////////////////
		public bool IsInsideContent(Vector3 position)
		{
			if (swipeArea)
			{
				// The point's z is replaced with the collider's z, so the input point's own depth
				// is ignored by the bounds test.
				position.z = swipeArea.transform.position.z;
				return swipeArea.bounds.Contains(position);
			}
			else if (scrollArea)
			{
				Vector3 aux = scrollArea.transform.position;
				position.z = aux.z;
				return scrollArea.collider.bounds.Contains(position);
			}

			return false;
		}
		//////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////
		//ONE NEW LG																			//
		//////////////////////////////////////////////////////////////////////
		private void selectCurrent()
		{
			// The panel must already have an indicator assigned by associateIndicatorsToPanels.
			panels[currentNewsIdx].OnShow();
			panels[currentNewsIdx].Indicator.color = indicatorSelectedColor;
		}

		private void unselectCurrent()
		{
			panels[currentNewsIdx].OnHide();
			panels[currentNewsIdx].Indicator.color = indicatorNotSelectedColor;
		}
		//////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////
		//COROUTINE METHODS																	//
		//////////////////////////////////////////////////////////////////////
		//Calculate final pos of content
		private Vector3 calculateFinalPos(int newIdx)
		{
			// Returns a target in the same form that getCurrentPos and updateContentPosition use.
			// In scroll mode only x is used and it carries the scroll Value. In transform mode it
			// is a world position for the parent that puts panel newIdx on the anchor.
			if (scrollArea)
			{
				float indicator = 1.5f * (newIdx * (1F / panels.Count));
				return Vector3.right * indicator;
			}
			else
			{
				Vector3 aux = panels[newIdx].transform.localPosition;
				Vector3 cpp_local = contentTransform.InverseTransformPoint(currentPanelPos);
				Vector3 auxPos = cpp_local - aux;
				return contentTransform.TransformPoint(auxPos);
			}
		}

		//Get actual pos of content
		private Vector3 getCurrentPos()
		{
			if (scrollArea)
				return Vector3.right * scrollArea.Value;
			else
				return contentTransform.position;
		}

		//Update content to new pos
		private void updateContentPosition(Vector3 newPos)
		{
			if (!scrollArea)
				contentTransform.position = newPos;
			else
				scrollArea.Value = newPos.x;
		}

		/// <summary>
		/// The outgoing panel is hidden at once, then the content is interpolated over
		/// transitionTimeSeconds. Because t counts down, the fraction 1 - t / duration rises from 0
		/// to 1; with 0.2 s and 0.05 s frames, the second frame sits at 0.25.
		/// </summary>
		private IEnumerator moveToNextNews(int newIdx)
		{
			isTransitioning = true;
			unselectCurrent();

			float t = transitionTimeSeconds;
			Vector3 finalPos = calculateFinalPos(newIdx);
			Vector3 currentPos = getCurrentPos();

			while (t >= 0)
			{
				if (scrollArea)
					scrollArea.Value = Mathf.Lerp(currentPos.x, finalPos.x, 1F - Mathf.Clamp01(t / transitionTimeSeconds));
				else
					contentTransform.transform.position = Vector3.Lerp(currentPos, finalPos, 1F - Mathf.Clamp01(t / transitionTimeSeconds));

				t -= Time.deltaTime;
				yield return 0;
			}

			// Snaps to the exact target because the last interpolated frame can stop short of it.
			updateContentPosition(finalPos);

			//Overwrite index
			currentNewsIdx = newIdx;
			selectCurrent();

			isTransitioning = false;
			// Restarting the timer here keeps auto-advance looping after every move, manual or
			// automatic.
			StartCoroutine(showNewsForTime(newsTimeSeconds));
		}
		//////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////
		//WAITING FOR UPDATE COROUTINES													//
		//////////////////////////////////////////////////////////////////////
		//Perform a countdown and after that update the new
		private IEnumerator showNewsForTime(float time)
		{
			yield return new WaitForSeconds(time);

			if (activePanels <= 1)
				yield break;
			
			// The modulo wraps the scan and it skips inactive panels: with 4 panels and current
			// index 3, the scan starts at 0.
			int next = (currentNewsIdx + 1) % panels.Count;
			while (!panels[next].isActiveAndEnabled) next = (next + 1) % panels.Count;
			Move(next, 1);
		}
		//////////////////////////////////////////////////////////////////////

		//////////////////////////////////////////////////////////////////////
		//LOAD/UPDATE STATE(E.G. ON OFFLINE ENTER WHEN WE DON'T HAVE CONTENT)	//
		//////////////////////////////////////////////////////////////////////
		private void updateIndicators()
		{
			// Runs after loading and whenever a panel reports a state change. Indicators are
			// reassigned to the active panels and centered, and leftover ones are hidden.
			associateIndicatorsToPanels();
			centerIndicatorsPanels();

			//Disable remaining indicators
			for (int i = activePanels; i < indicators.Count; i++) indicators[i].gameObject.SetActive(false);

			// With nothing to show, auto-advance stops and, without a scroll area, the no-news
			// panel is aligned to the anchor.
			if (activePanels == 0) //No active panels
			{
				StopAllCoroutines();

				//Show no news
				if (NoNewsPanel && !NoNewsPanel.activeSelf)
				{
					NoNewsPanel.SetActive(true);
					if (!scrollArea)
					{
						Vector3 aux = NoNewsPanel.transform.localPosition;
						Vector3 cpp_local = contentTransform.InverseTransformPoint(currentPanelPos);
						Vector3 auxPos = cpp_local - aux;
						Vector3 finalPos = contentTransform.TransformPoint(auxPos);

						updateContentPosition(finalPos);
					}
				}
			}
			else
			{
				if (NoNewsPanel && NoNewsPanel.activeSelf)
					NoNewsPanel.gameObject.SetActive(false);

				// The current panel is kept only when it is already the first active one.
				showFirstActivePanel();
			}
		}

		private void showFirstActivePanel()
		{
			if (activePanels <= 0)
				return;

			//Discover next active panel idx
			int idx = 0;
			int i = 0;
			while (i < panels.Count)
			{
				if (!panels[i].gameObject.activeSelf)
				{
					i++;
					continue;
				}

				idx = i;
				break;
			}

			// Because idx is the lowest active index, this returns only when the current panel is
			// itself the first active panel. Any other current panel, active or not, is replaced
			// by that one without animation.
			if (panels[currentNewsIdx].gameObject.activeSelf &&
				idx >= currentNewsIdx)
				return;

			// Cancels the timer or a running transition before the jump.
			StopAllCoroutines();

			if (panels[currentNewsIdx].gameObject.activeSelf)
				unselectCurrent();

			currentNewsIdx = idx;

			//Update content to new pos
			if (scrollArea)
				updateScrollingArea();
			else
			{
				Vector3 aux = panels[currentNewsIdx].transform.localPosition;
				Vector3 cpp_local = contentTransform.InverseTransformPoint(currentPanelPos);
				Vector3 auxPos = cpp_local - aux;
				Vector3 finalPos = contentTransform.TransformPoint(auxPos);

				updateContentPosition(finalPos);
			}

			selectCurrent();
			StartCoroutine(showNewsForTime(newsTimeSeconds));
		}
		//////////////////////////////////////////////////////////////////////

		//On language change
		private void OnLanguageChange()
		{
			// Reloads the news from disk so the panels pick up the new language.
			// A running transition has already hidden the outgoing panel.
			bool wasTransitioning = isTransitioning;
			StopAllCoroutines();
			isTransitioning = false;
			if (!wasTransitioning && panels[currentNewsIdx].gameObject.activeSelf)
				unselectCurrent();

			// loadNews resets the index to 0 and rebuilds the indicators. When panel 0 is active,
			// showFirstActivePanel returns early there, so the block below does the selection and
			// restarts the timer.
			loadNews();

			// loadNews makes the first panel current; when it is active it is brought into view here.
			if (currentNewsIdx == 0 && panels[0].gameObject.activeSelf)
			{
				updateScrollingArea();
				selectCurrent();
				StartCoroutine(showNewsForTime(newsTimeSeconds));
			}
		}
		//////////////////////////////////////////////////////////////////////

		public void OnDestroy()
		{
			LoadLanguage.OnLanguageChange -= OnLanguageChange;

			// The check skips panels Unity has already destroyed during teardown.
			for (int i = 0; i < panels.Count; i++)
				if (panels[i])
					panels[i].OnStateChange -= updateIndicators;
		}
	}
