/*
 * Pages across five animated item sets with four right and four left arrow buttons.
 * Rightarrowbtn[i] plays StoreItemOut on set i and StoreItemIn on set i+1. Leftarrowbtn[i] plays
 * the reverse clips on the same two sets, so each left arrow undoes the matching right arrow. Both
 * button arrays need four entries and Sets needs five, or Start and the handlers index past the
 * end.
 */
using UnityEngine;

public class Store_powerUpItems : MonoBehaviour {
	public UIButton[] Rightarrowbtn;
	public UIButton[] Leftarrowbtn;

	public Animator[] Sets;
	
	void Start () {
		UIEventListener.Get (Rightarrowbtn[0].gameObject).onClick += Set1RightarrowClicked;
		UIEventListener.Get (Rightarrowbtn[1].gameObject).onClick += Set2RightarrowClicked;
		UIEventListener.Get (Rightarrowbtn[2].gameObject).onClick += Set3RightarrowClicked;
		UIEventListener.Get (Rightarrowbtn[3].gameObject).onClick += Set4RightarrowClicked;
		// Left arrows are named after the set they sit on, so Leftarrowbtn[0] belongs to set 2 and
		// calls Set2LeftarrowClicked.
		UIEventListener.Get (Leftarrowbtn[0].gameObject).onClick += Set2LeftarrowClicked;
		UIEventListener.Get (Leftarrowbtn[1].gameObject).onClick += Set3LeftarrowClicked;
		UIEventListener.Get (Leftarrowbtn[2].gameObject).onClick += Set4LeftarrowClicked;
		UIEventListener.Get (Leftarrowbtn[3].gameObject).onClick += Set5LeftarrowClicked;
	}
	void Set1RightarrowClicked(GameObject go){
		
		Sets [0].Play ("StoreItemOut");
		Sets [1].Play ("StoreItemIn");
	}
	void Set2RightarrowClicked(GameObject go){
		
		Sets [1].Play ("StoreItemOut");
		Sets [2].Play ("StoreItemIn");
	}
	void Set3RightarrowClicked(GameObject go){
		
		Sets [2].Play ("StoreItemOut");
		Sets [3].Play ("StoreItemIn");
	}
	void Set4RightarrowClicked(GameObject go){
		
		Sets [3].Play ("StoreItemOut");
		Sets [4].Play ("StoreItemIn");
	}
	void Set2LeftarrowClicked(GameObject go){
		
		Sets [0].Play ("StoreItemInReverse");
		Sets [1].Play ("StoreItemOutReverse");
	}
	void Set3LeftarrowClicked(GameObject go){
		
		Sets [1].Play ("StoreItemInReverse");
		Sets [2].Play ("StoreItemOutReverse");
	}
	void Set4LeftarrowClicked(GameObject go){
		
		Sets [2].Play ("StoreItemInReverse");
		Sets [3].Play ("StoreItemOutReverse");
	}
	void Set5LeftarrowClicked(GameObject go){
		
		Sets [3].Play ("StoreItemInReverse");
		Sets [4].Play ("StoreItemOutReverse");
	}

	public void PlayBackAnim(){
		// Unlike the arrow handlers, this loops over all Sets, however many there are.
		for (int i=0; i<Sets.Length; i++) {
			Sets [i].Play ("StoreItemOutReverse");
		}
	}
	public void PlayInAnim(){
		Sets [0].Play ("StoreItemIn");
	}
	
}
