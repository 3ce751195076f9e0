/*
 * Moves an inventory image with the pointer during a drag and tints the equipment slot named by
 * its item type green. When the drag ends, it returns the image to its start position and resets
 * every slot to white.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Draggable : MonoBehaviour
{
	private Vector2 position;
	
	void Start()
	{
	// Captured once, so EndDrag always snaps back to where the image sat at Start.
	position = transform.position;
	}

	void Update()
	{
	}

	public void Dragging()
	{
	Image tempImage = GetComponent<Image>();
	// Turning off raycasts lets pointer events reach whatever lies under the dragged image.
	tempImage.raycastTarget = false;
	string tempImageItemValue = name + "itemvalue";
	string itemvalue = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[tempImageItemValue];
	
	// An item value of "0" leaves the image in place and lights no slot.
	if(itemvalue == "0")
	{
		
	}
	else
	{
	transform.position = Input.mousePosition;
	string uitype = name + "type";
	string itemtype = GameObject.Find("Main Library").GetComponent<TheLibrary>().strings[uitype];
	
	// Axe, Sword and Staff share the Weapon slot. Any other type has to match a slot object's
	// name, or Find returns null.
	if(itemtype == "Axe" || itemtype == "Sword" || itemtype == "Staff"){itemtype = "Weapon";}
	
	GameObject tempUI = GameObject.Find(itemtype);
	Image i = tempUI.GetComponent<Image>();
	i.color = new Color32(111,249,0,255);
	}
	
	}

	public void EndDrag()
	{
	Image tempImage = GetComponent<Image>();
	tempImage.raycastTarget = true;
	transform.position = position;
	Canvas canvas = GetComponentInChildren<Canvas>();
	canvas.enabled = false;
	
	string[] uis = {"Helm","Chest","Legs","Shield","Ring","Belt","Boots","Weapon"};
	
	for(int i = 0; i < uis.Length; i++)
		{
			GameObject tempUI = GameObject.Find(uis[i]);
			Image t = tempUI.GetComponent<Image>();
			t.color = new Color32(255,255,255,255);
		}

	}
}
