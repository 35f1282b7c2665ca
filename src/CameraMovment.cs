/*
 * Cycles the camera through three fixed positions, one step per changeview call, and switches
 * which UI is shown. View 1 fades the images in and enables the primary buttons while hiding the
 * secondary ones. Views 2 and 3 fade the images out and show the secondary buttons instead. The
 * counter starts at 1, so the first call moves to view B.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraMovment : MonoBehaviour {
	public Vector3 ViewA;
	public Vector3 ViewB;
	public Vector3 ViewC;
    public Image[] images;
	public GameObject[] buttonssecondary;
	public GameObject[] buttonsprimary;
	/// <summary>
	/// Current view, kept in 1 to 3: after 3 it wraps to 1, giving the order A, B, C, A.
	/// </summary>
	int view=1;
    public void changeview() {
		view++;
		if (view >=4)
		{
			view=1;
		}

		// Each case sets the position, fades every image and toggles both button groups, so each
		// view fully overrides the previous one.
		switch (view) {
			case 1: 
			transform.position = ViewA;
            for (int i = 0; i < images.Length; i++)
            {
                // The last argument makes the fade use unscaled time, so it still runs when the
                // time scale is zero.
                images[i].CrossFadeAlpha(1f,1f,true);
            }
			for (int i = 0; i < buttonsprimary.Length; i++)
			{
			buttonsprimary[i].SetActive(true);
			}
			for (int i = 0; i < buttonssecondary.Length; i++)
			{
			buttonssecondary[i].SetActive(false);
			}
			
			break;
			case 2: 
			transform.position = ViewB;
            for (int i = 0; i < images.Length; i++)
            {
                images[i].CrossFadeAlpha(0f,.3f,true);
            }
			for (int i = 0; i < buttonsprimary.Length; i++)
			{
			buttonsprimary[i].SetActive(false);
			}
			for (int i = 0; i < buttonssecondary.Length; i++)
			{
			buttonssecondary[i].SetActive(true);
			}
			break;
			case 3: 
			transform.position = ViewC;
            for (int i = 0; i < images.Length; i++)
            {
                images[i].CrossFadeAlpha(0f,1f,true);
            }
			for (int i = 0; i < buttonsprimary.Length; i++)
			{
			buttonsprimary[i].SetActive(false);
			}
			for (int i = 0; i < buttonssecondary.Length; i++)
			{
			buttonssecondary[i].SetActive(true);
			}
			break;
			// Once view is wrapped to the range 1 to 3 this case is not reached; it mirrors view
			// 1.
			default: 
			transform.position = ViewA;
            for (int i = 0; i < images.Length; i++)
            {
                images[i].CrossFadeAlpha(1f,1f,true);
            }
			for (int i = 0; i < buttonsprimary.Length; i++)
			{
			buttonsprimary[i].SetActive(true);
			}
			for (int i = 0; i < buttonssecondary.Length; i++)
			{
			buttonssecondary[i].SetActive(false);
			}
			break;
		}
	}
}
