/*
 * Opens a fixed web page on a left click over this object.
 */
using UnityEngine;

public class Gotowebsite : MonoBehaviour {

	void OnMouseOver()
	{
		if(Input.GetKeyDown (KeyCode.Mouse0))
		{
			openWebsite();
		}
}
public void openWebsite () {

		Application.OpenURL("http://studio.example/");//сам сайт
}
}
