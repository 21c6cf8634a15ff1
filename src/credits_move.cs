/*
 * Scrolls the credits panel up by move_speed each frame once the mouse has been released for a
 * second, and restarts it from y 1200 each time it is enabled.
 */
using UnityEngine; 

public class credits_move : MonoBehaviour {

	public Transform peltatrologo;
	public Transform zero_dot;
	public RectTransform rect;
	public float current_posy;
	public float move_speed = 1;
	public float y_differ;
	float timer = 1;
	void Start () {
		
	}

	void OnEnable()
	{
		rect.anchoredPosition = new Vector2 (rect.anchoredPosition.x, 1200);
		
	}

	// Update is called once per frame
	void Update () {

		y_differ = peltatrologo.position.y - zero_dot.position.y;
		current_posy = rect.anchoredPosition.y;

		if (Input.GetMouseButton(0))
		{
			timer = 1;

		} else {

			if (timer > 0)
			{
				timer -= Time.deltaTime;
			}

			if (timer < 0) {				
				rect.anchoredPosition += new Vector2(0f, move_speed);
			}
		}

		// When the logo rises more than 0.5 units above zero_dot, the panel snaps back to y 0.
		if (y_differ > 0.5f)
		{
			rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 0f);
		}
	}//END of Update
}//END of class credits_move
