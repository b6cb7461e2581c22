/*
 * Moves a camera holder between cam_positions, one entry per map index. Start restores the last
 * viewed index from PlayerPrefs and jumps straight there. The next and previous buttons step the
 * index and give MoveToAutoUpdate a new target for a smooth move. Every change saves the index,
 * raises MapIndexUpdated and may switch the background music, with each pair of indices sharing
 * one clip. m_update_arrow chooses which arrow buttons to show from the completed level count and
 * the per-map checkpoints.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
	public Vector2[] cam_positions;
	public int MapIndex;
	
	private MoveToAutoUpdate m_moveto;
	
	private int BgmIndex;
	
	[SerializeField]
	private UIButton nextbtn;
	[SerializeField]
	private UIButton previousbtn;
	[SerializeField]
	private AudioSource audiosource;
	[SerializeField]
	private AudioClip[] audioclips;
	[SerializeField]
	private UISprite PointingArrow;
	[SerializeField]
	private int[] m_map_checkpoints;
	
	public delegate void MapMangerDelegate(int index);
	public event MapMangerDelegate MapIndexUpdated;
    // Use this for initialization
    void Start()
    {
		m_moveto = this.GetComponent<MoveToAutoUpdate>();
		 // A missing key reads as 0, so the first launch opens the first map.
		 MapIndex = PlayerPrefs.GetInt("lastViewedMapIndex");
		MoveCam( MapIndex);
		
		// The pointing arrow appears only on the first visit, because the flag is saved as soon as
		// it is read as 0.
		if(PlayerPrefs.GetInt("firstTimeforMap") == 0)
		{
			PlayerPrefs.SetInt("firstTimeforMap", 1);
			PointingArrow.gameObject.SetActive(true);
		}
		else
		{
			PointingArrow.gameObject.SetActive(false);
		}
		UIEventListener.Get(nextbtn.gameObject).onClick += nextbtnClicked;
		UIEventListener.Get(previousbtn.gameObject).onClick += previousbtnClicked;
		m_update_arrow();
    }
	
	public void move_cam(int i)
	{
		MapIndex = i;
		MoveCam( MapIndex);
		m_update_arrow();
	}
	
	private void MoveCam(int i)
	{
		
		// Maps indices to music tracks in pairs: 0-1 give 0, 2-3 give 1, 4-5 give 2 and 6-7 give
		// 3. Indices above 7 keep the previous BgmIndex.
		if(i == 0 || i <= 1 ){
			BgmIndex = 0;
		}
		else if(i == 2 || i <= 3){
			BgmIndex = 1;
		}
		else if(i == 4 || i <= 5){
			BgmIndex = 2;
		}
		else if(i == 6 || i <= 7){
			BgmIndex = 3;
		}
		// Snaps the holder into place and gives the mover that same point as its target.
		transform.position = cam_positions[i];
		m_moveto.TargetPosition = cam_positions[i];
		
		if (MapIndexUpdated != null) {
			MapIndexUpdated(i);
		}
		
		if(i == 0)
		{
			previousbtn.gameObject.SetActive(false);
		}
		else if(i == 7)
		{
			nextbtn.gameObject.SetActive(false);
		}
		
		Playsound(BgmIndex);
		
		PlayerPrefs.SetInt("lastViewedMapIndex", MapIndex);
		
	}
	private void nextbtnClicked(GameObject go){
		MapIndex++;
		if (MapIndexUpdated != null) {
			MapIndexUpdated(MapIndex);
		}
		// Reaching an even index means entering a new pair, for example 1 to 2 moves BgmIndex from
		// 0 to 1. This relies on BgmIndex still matching the pair that MoveCam set.
		if(MapIndex % 2 == 0)
		{
			
			BgmIndex++;
			
			Playsound(BgmIndex);
			
		}
		
		// cam_positions[MapIndex] must exist here, and the arrow logic hides next at the last
		// index to keep that true.
		m_moveto.TargetPosition = cam_positions[MapIndex];
		m_moveto.enabled = true;
		PlayerPrefs.SetInt("lastViewedMapIndex", MapIndex);	
		m_update_arrow();
	}
	private void previousbtnClicked(GameObject go){
		MapIndex--;
		if (MapIndexUpdated != null) {
			MapIndexUpdated(MapIndex);
		}
		// Stepping back onto an odd index means leaving a pair, for example 2 to 1 drops BgmIndex
		// from 1 to 0.
		if(MapIndex % 2 != 0)
		{
			BgmIndex--;
			Playsound(BgmIndex);
		}
		m_moveto.TargetPosition = cam_positions[MapIndex];
		m_moveto.enabled = true;
		PlayerPrefs.SetInt("lastViewedMapIndex", MapIndex);	
		m_update_arrow();
	}
	
	private void Playsound(int a)
	{
		audiosource.clip = audioclips[a];
		// Reads the unprefixed key that PlayerPrefsWrapper.MusicVolume writes, but here a missing
		// key gives 0 instead of the wrapper's default of 1.
		audiosource.volume = PlayerPrefs.GetFloat("MusicVolume");
		audiosource.Play();
	}
	
	private void m_update_arrow()
	{
		//next arrow or previus arrow has to be dissapear we have to disable it.
		if(PlayerPrefsWrapper.GetCompletedLevelNumber() < 10) //and there is only one map 
		{
			previousbtn.gameObject.SetActive(false);	
			nextbtn.gameObject.SetActive(false);	
		}
		else if( MapIndex < 1 )//which mean we are in the first map
		{
			previousbtn.gameObject.SetActive(false);
			nextbtn.gameObject.SetActive(true);
			
		}
		else if( MapIndex == cam_positions.Length - 1 )//hence we are at last map
		{
			
			nextbtn.gameObject.SetActive(false);	
			previousbtn.gameObject.SetActive(true);	
		}
		else //we are at the middle map.
		{
			previousbtn.gameObject.SetActive(true);	
			if(m_is_next_world_open())
			{
				nextbtn.gameObject.SetActive(true);
			}
			else{
				nextbtn.gameObject.SetActive(false);
			}
		}
	}
	
	private bool m_is_next_world_open()
	{
		
		// m_map_checkpoints needs an entry for each middle index. For example, a checkpoint of 20
		// with 20 levels completed shows the next arrow.
		return m_map_checkpoints[MapIndex] <= PlayerPrefsWrapper.GetCompletedLevelNumber();
	}
	public int getMapIndex()
	{
		return MapIndex;
	}
}
