/*
 * Pages across three animated item sets. A right arrow plays StoreItemOut on the current set and
 * StoreItemIn on the next, and a left arrow plays the reverse clips on the same pair. Sets must
 * hold at least three Animators.
 */
using UnityEngine;

public class Store_WarriorItems : MonoBehaviour {
		public UIButton Set1Rightarrowbtn;
		public UIButton Set2Rightarrowbtn;
		public UIButton Set2Leftarrowbtn;
		public UIButton Set3Leftarrowbtn;
	
	
		public Animator[] Sets;
	
		void Start () {
		UIEventListener.Get (Set1Rightarrowbtn.gameObject).onClick += Set1RightarrowClicked;
		UIEventListener.Get (Set2Rightarrowbtn.gameObject).onClick += Set2RightarrowClicked;
		UIEventListener.Get (Set2Leftarrowbtn.gameObject).onClick += Set2LeftarrowClicked;
		UIEventListener.Get (Set3Leftarrowbtn.gameObject).onClick += Set3LeftarrowClicked;
		}
		void Set1RightarrowClicked(GameObject go){
		
		Sets [0].Play ("StoreItemOut");
		Sets [1].Play ("StoreItemIn");
		}
	void Set2RightarrowClicked(GameObject go){
		
		Sets [1].Play ("StoreItemOut");
		Sets [2].Play ("StoreItemIn");
	}
	void Set2LeftarrowClicked(GameObject go){
		
		Sets [0].Play ("StoreItemInReverse");
		Sets [1].Play ("StoreItemOutReverse");
	}
	void Set3LeftarrowClicked(GameObject go){
		
		Sets [1].Play ("StoreItemInReverse");
		Sets [2].Play ("StoreItemOutReverse");
	}
	public void PlayBackAnim(){
		for (int i=0; i<Sets.Length; i++) {
			Sets [i].Play ("StoreItemOutReverse");
		}
	}
	public void PlayInAnim(){
		Sets [0].Play ("StoreItemIn");
	}
	/// <summary>
	/// Hiding the panel sends every set back out, so reopening starts from whatever PlayInAnim
	/// plays.
	/// </summary>
	void OnDisable(){
		PlayBackAnim ();
	}

}
