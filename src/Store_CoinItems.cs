/*
 * Pages between two animated item sets when the store's arrows are clicked, playing an out clip on
 * one Animator and an in clip on the other. TabContainer uses PlayBackAnim to hide all sets and
 * PlayInAnim to show the first.
 */
using UnityEngine;

public class Store_CoinItems : MonoBehaviour {
	public UIButton Set1Rightarrowbtn;

	public UIButton Set2Leftarrowbtn;


	public Animator[] Sets;
	
	void Start () {
		UIEventListener.Get (Set1Rightarrowbtn.gameObject).onClick += Set1RightarrowClicked;
		UIEventListener.Get (Set2Leftarrowbtn.gameObject).onClick += Set2LeftarrowClicked;
	}
	void Set1RightarrowClicked(GameObject go){
		
		Sets [0].Play ("StoreItemOut");
		Sets [1].Play ("StoreItemIn");
	}
	void Set2LeftarrowClicked(GameObject go){
		
		Sets [0].Play ("StoreItemInReverse");
		Sets [1].Play ("StoreItemOutReverse");
	}
	public void PlayBackAnim(){
		for (int i=0; i<Sets.Length; i++) {
			Sets [i].Play ("StoreItemOutReverse");
		}
	}
	public void PlayInAnim(){
		Sets [0].Play ("StoreItemIn");
	}
}
