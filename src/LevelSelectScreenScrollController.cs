/*
 * Scrolls a vertical stack of level-select pages with left stick Y input and moves a background
 * image in parallax so its height spans all pages. While input arrives, the root follows it
 * directly. Once input and touches end, it tweens to the nearest page, or one page further after a
 * strong movement that stayed on the start page. Init must run before Reset, Page or any
 * scrolling, since those read the transforms it stores.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using InControl;

public class LevelSelectScreenScrollController : MonoBehaviour
{
	private RectTransform	m_scrollRoot;
	private RectTransform	m_backgroundImageTransform;
	private Tweener			m_repositionTweener = null;
	private int				m_numPages 	= 0;			
	private float 			m_pageSize 	= 0f;
	private float 			m_scrollMax = 0f;
	private float 			m_backgroundScrollRatio = 1f;
	private bool			m_hasBeenMovedbyTouch = false;
	private bool			m_locked = false;
	private const float 	SCREEN_IDLE_WAIT = 0.5f;
	/// <summary>
	/// Starts at the threshold, so the screen counts as idle before any scrolling.
	/// </summary>
	private float			m_timeIdle = SCREEN_IDLE_WAIT;
	private Vector2 		m_initalBackgroundPos = Vector2.zero;
	private Vector2 		m_initalScrollRootPos = Vector2.zero;
	private int				m_scrollStartPage = 0;

	/// <summary>
	/// Created with capacity MOVEMENT_BUFFER_SIZE. Its values are averaged on release to decide
	/// whether to move one extra page.
	/// </summary>
	private PopcornCircularBuffer<float> 	m_movementBuffer = new PopcornCircularBuffer<float>(MOVEMENT_BUFFER_SIZE, PopcornCircularBuffer<float>.TYPE.LIFO);
	private const float 					MIN_SCROLL_TIME = 0.05f;
	private const float 					MAX_SCROLL_TIME = 0.4f;
	private const int 						MOVEMENT_BUFFER_SIZE = 2;

	public void Init(RectTransform scrollRoot, BackgroundImage backgroundImage, int numPages, float pageSize)
	{
		backgroundImage.Refresh();
		m_scrollRoot 			= scrollRoot;
		m_backgroundImageTransform = backgroundImage.GetComponent<RectTransform>();
		m_numPages 				= numPages;
		m_pageSize 				= pageSize;
		// Scroll positions run from 0 down to -m_scrollMax; for example, 3 pages of 800 give a
		// range of 0 to -1600.
		m_scrollMax 			= (numPages - 1) * pageSize;
		m_backgroundScrollRatio	= DetermineBackgroundScrollRatio(m_backgroundImageTransform, numPages, pageSize);
		m_timeIdle 				= SCREEN_IDLE_WAIT;
		// Kept so Reset can return the pages and background to their positions at Init.
		m_initalScrollRootPos 	= m_scrollRoot.anchoredPosition;
		m_initalBackgroundPos 	= m_backgroundImageTransform.anchoredPosition;
		m_movementBuffer.Clear();
	}

	public void Reset(int numPages)
	{
		m_numPages		= numPages;
		m_scrollMax		= (numPages - 1) * m_pageSize;

		// Kills any page tween before positions are restored, so the tween cannot move them
		// afterwards.
		StopAutomaticMovement();

		m_backgroundImageTransform.GetComponent<BackgroundImage>().Refresh();
		m_scrollRoot.anchoredPosition = m_initalScrollRootPos;
		m_backgroundImageTransform.anchoredPosition = m_initalBackgroundPos;
		m_backgroundScrollRatio	= DetermineBackgroundScrollRatio(m_backgroundImageTransform, numPages, m_pageSize);
	}

	private float DetermineBackgroundScrollRatio(RectTransform backgroundImageTransform, int numPages, float pageSize)
	{
		// Spreads the background's height beyond one page over the page gaps. A 2400-high
		// background with 3 pages of 800 gives (2400-800)/2 = 800 units per page, ratio 1. A
		// single page gives ratio 0, so the background stays still.
		float unitsPerPage = numPages > 1 ? (backgroundImageTransform.sizeDelta.y - pageSize) / (numPages - 1) : 0;
		return unitsPerPage / pageSize;
	}

	public bool Idle
	{
		get{ return m_timeIdle >= SCREEN_IDLE_WAIT; }
	}

	public int Page
	{
		// Positions are zero or negative, so the absolute rounded quotient is the page. For y =
		// -1250 and page size 800, -1.5625 rounds to -2, which gives page 2.
		get{ return (int)Mathf.Abs(Mathf.Round(m_scrollRoot.anchoredPosition.y / m_pageSize)); }
	}
	
	public void Lock()
	{
		m_locked = true;
		// Clearing the flag stops the release branch in Update from snapping until new input
		// arrives.
		m_hasBeenMovedbyTouch = false;
		StopAutomaticMovement();
	}

	public void Unlock()
	{
		m_locked = false;
	}

	protected void Update()
	{
		if(!m_locked)
		{
			// Any non-zero stick value that changed this frame counts as drag input, and the value
			// is used directly as a position delta.
			if(InputManager.ActiveDevice.LeftStickY.HasChanged && Mathf.Abs(InputManager.ActiveDevice.LeftStickY.Value) > 0.0f)
			{
				// Only the first frame of a drag cancels a tween and clears old movement; later
				// frames keep adding to the buffer.
				if(!m_hasBeenMovedbyTouch)
				{
					StopAutomaticMovement();
				}

				MoveAreaUI(InputManager.ActiveDevice.LeftStickY);
				m_movementBuffer.Add(InputManager.ActiveDevice.LeftStickY);

				// Determine scroll start page
				if (!m_hasBeenMovedbyTouch)
				{
					m_scrollStartPage = Page;
					m_hasBeenMovedbyTouch = true;
				}
			}
			else 
			{
				// Release is handled once, after stick input stops and no touches remain.
				if(m_hasBeenMovedbyTouch && TouchManager.TouchCount == 0)
				{
					float averageMovement = MovementBufferAverage();
					int moveToIndex = Page;

					// The extra page only applies if the drag ended on its start page. An average
					// below -10 lowers y toward higher page indices, so it advances one page; an
					// average above 10 goes back one.
					if(Page == m_scrollStartPage)
					{
						if(averageMovement < -10f) moveToIndex++;
						else if(averageMovement > 10f) --moveToIndex;
					}

					moveToIndex = Mathf.Clamp(moveToIndex, 0, m_numPages-1);
					StartTweenToPage(moveToIndex);
					m_hasBeenMovedbyTouch = false;
				}
			}
		}

		// && binds tighter than ||. The idle timer resets while a drag has left the root off a
		// page boundary or while the snap tween plays; otherwise it counts up toward Idle.
		if(m_hasBeenMovedbyTouch && Mathf.Abs( m_scrollRoot.anchoredPosition.y % m_pageSize ) > 0.0001f || (m_repositionTweener != null && m_repositionTweener.IsPlaying()))
		{
			m_timeIdle = 0f;
		}
		else
		{
			m_timeIdle += Time.deltaTime;
		}
	}

	private void StartTweenToPage(int pageIndex)
	{
		StopAutomaticMovement();
		float endScrollY = -(pageIndex * m_pageSize);
		
		// Adds 0.35 s per page of distance. From y = -400 to page 1 at -800, with page size 800,
		// this takes 0.05 + 0.5 * 0.35 = 0.225 s.
		float duration = MIN_SCROLL_TIME + Mathf.Abs((endScrollY - m_scrollRoot.anchoredPosition.y) / m_pageSize) * 0.35f;

		// Writes go through SetAreaUIPostion, so the background follows every step of the tween.
		m_repositionTweener = DOTween.To(
			()=>{ return m_scrollRoot.anchoredPosition.y; },
			(float pos)=>{ SetAreaUIPostion(pos); },
			endScrollY,
			duration
			).SetEase(Ease.OutQuad);
	}

	private void StopAutomaticMovement()
	{
		if(m_repositionTweener != null)
		{
			m_repositionTweener.Kill();
			m_repositionTweener = null;
		}

		m_movementBuffer.Clear();
	}

	private void MoveAreaUI(float delta)
	{
		// The clamp stops input from scrolling past the first or last page.
		float scrollPos = Mathf.Clamp(m_scrollRoot.anchoredPosition.y + delta, -m_scrollMax, 0);

		SetAreaUIPostion(scrollPos);
	}

	private void SetAreaUIPostion(float posY)
	{
		Vector2 origninalMenuScrollRootPos = m_scrollRoot.anchoredPosition;
		m_scrollRoot.anchoredPosition = new Vector2(origninalMenuScrollRootPos.x, posY);

		// Uses the change actually applied to the root, times the ratio; with ratio 0.5, a
		// 100-unit scroll moves the background 50.
		float movementDelta = m_scrollRoot.anchoredPosition.y - origninalMenuScrollRootPos.y;
		Vector2 origninalBackgroundPos = m_backgroundImageTransform.anchoredPosition;
		m_backgroundImageTransform.anchoredPosition = new Vector2(origninalBackgroundPos.x, origninalBackgroundPos.y + movementDelta * m_backgroundScrollRatio);
	}

	public void ScrollToArea(int pageIndex)
	{
		// Zeroing idle time here makes Idle false before the next Update runs.
		if(pageIndex != Page)
		{
			StartTweenToPage(pageIndex);
			m_timeIdle = 0f;
		}
	}

	public float MovementBufferAverage()
	{
		float average = 0f;

		foreach (float f in m_movementBuffer)
			average += f;

		return average / m_movementBuffer.Count;
	}
}
