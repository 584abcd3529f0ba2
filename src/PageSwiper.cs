using UnityEngine;

/// <summary>
/// The menus' page swiper, on the root of a paged prefab (help, achievements, upgrades). The pages
/// are the children named "0" to "n-1" and each draws itself at its transform's x, in the 640-wide
/// GUI layout. A horizontal swipe, while both flags are on, moves currentSwipe one page, stopping
/// at the first and the last, and the pages slide until page currentSwipe is where page 0 started.
/// </summary>
public class PageSwiper : MonoBehaviour
{
	public static bool SwipeEnable = true;
	public static bool allowInputSwipe = true;
	public static int currentSwipe = 0;

	// One page further along sits one GUI screen width to the right.
	private const float PAGE_WIDTH = 640f;
	// Pages slide five page widths a second, unscaled, so a swipe lands in 0.2 s.
	private const float SLIDE_SPEED = 5f;

	private Transform[] pages;
	// The x the prefab gives page 0: where the page being read is drawn.
	private float onScreenX;
	// The page now at onScreenX; fractional while sliding.
	private float shownPage;
	private Vector2 touchStart;
	// One swipe per touch; true until a touch begins here.
	private bool swiped = true;

	void Start()
	{
		int count = 0;
		while(transform.Find(count.ToString()) != null)
			count++;
		pages = new Transform[count];
		for(int i = 0; i < count; i++)
			pages[i] = transform.Find(i.ToString());

		if(count > 0)
			onScreenX = pages[0].position.x;
		// The pages reset currentSwipe to 0 when they start, so the prefab opens on page 0.
		shownPage = 0;
		placePages();
	}

	void Update()
	{
		readSwipe();

		if(pages.Length == 0)
			return;
		int target = Mathf.Clamp(currentSwipe, 0, pages.Length - 1);
		if(shownPage != target)
		{
			shownPage = Mathf.MoveTowards(shownPage, target, SLIDE_SPEED * Time.deltaTime / GameManager.TimeScale);
			placePages();
		}
	}

	/// <summary>
	/// A finger that travels a tenth of the screen width sideways, more than it moves up or down,
	/// is a swipe: leftwards brings in the next page, rightwards the previous one.
	/// </summary>
	void readSwipe()
	{
		if(Input.touchCount == 0)
			return;
		Touch touch = Input.GetTouch(0);
		switch(touch.phase)
		{
		case TouchPhase.Began:
			touchStart = touch.position;
			swiped = false;
			break;
		case TouchPhase.Moved:
		case TouchPhase.Ended:
			if(swiped || !SwipeEnable || !allowInputSwipe)
				break;
			Vector2 travel = touch.position - touchStart;
			if(Mathf.Abs(travel.x) < Screen.width * 0.1f || Mathf.Abs(travel.x) <= Mathf.Abs(travel.y))
				break;
			swiped = true;
			if(travel.x < 0 && currentSwipe < pages.Length - 1)
				currentSwipe++;
			else if(travel.x > 0 && currentSwipe > 0)
				currentSwipe--;
			break;
		}
	}

	/// <summary>
	/// Page i sits (i - shownPage) page widths right of onScreenX; y and z stay as they are.
	/// </summary>
	void placePages()
	{
		for(int i = 0; i < pages.Length; i++)
		{
			Vector3 position = pages[i].position;
			position.x = onScreenX + (i - shownPage) * PAGE_WIDTH;
			pages[i].position = position;
		}
	}
}
