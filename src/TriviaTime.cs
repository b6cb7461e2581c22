/*
 * Clears the level for a trivia round and then opens it. _start raises TriviaTimeStarted, spawns a
 * glare effect and deactivates enemies, generated objects, snipers, bullets and bullet holes.
 * Through WaitAndDo it then hides the layers and moves the sponge walls aside, and shows the
 * trivia label. Finally it removes the glare, hides the label and shows the trivia modal.
 */
using UnityEngine;

public class TriviaTime : MonoBehaviour
{
    [SerializeField]
    UIModalTriviaController uimodaltriviacontroller;

    [SerializeField]
    UILabel triviatimelable;

    [SerializeField]
    GameObject glareEffect;

    GameObject _glareEffect;

    private void Awake()
    {
        // The label starts hidden and only appears between the clearing and the modal.
        triviatimelable.gameObject.SetActive(false);
    }

    public void _start()
    {
        _glareEffect = (GameObject)Instantiate(glareEffect,new Vector3(0, 0, 0), Quaternion.identity);


        // The static delegate is null until something subscribes, so it is only invoked when set.
        if(TriviaTimeStarted != null)
        {
            TriviaTimeStarted();
        }

        Enemy[] enemy = FindObjectsOfType<Enemy>();
        foreach (var item in enemy)
        {
            if(item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        GeneratableObject[] _gen = FindObjectsOfType<GeneratableObject>();

        foreach (var item in _gen)
        {
            if(item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        disableSnipers();


        // Each step schedules the next through WaitAndDo, with 1f, then 2f and 2f as the wait
        // values.
        this.WaitAndDo(1f, DisableObj);


    }

    void DisableObj()
    {
        
        

        Layers _layers = FindObjectOfType<Layers>();

        if(_layers != null)
        {
            _layers.gameObject.SetActive(false);
        }

        

        SpongeBase[] _spongeWalls = FindObjectsOfType<SpongeBase>();
        foreach (var item in _spongeWalls)
        {
            if (item != null)
            {
                // Sponge walls are moved to x 50 rather than deactivated.
                item.gameObject.transform.position = new Vector3(50, 0, 0);
            }
        }
        this.WaitAndDo(2f, EnableTriviatext, false);



    }

    void EnableTriviatext()
    {
        triviatimelable.gameObject.SetActive(true);
        this.WaitAndDo(2f, TriviaEnable, false);

    }

    void TriviaEnable()
    {
        
        // The glare instance from _start is destroyed here, so this step must run after _start has
        // set it.
        Destroy(_glareEffect);
        triviatimelable.gameObject.SetActive(false);
        uimodaltriviacontroller.ShowTrivia();
    }


    void disableSnipers()
    {
        Sniper[] snipers = FindObjectsOfType<Sniper>();
        foreach (var item in snipers)
        {
            if(item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        Bullet[] bullets = FindObjectsOfType<Bullet>();

        foreach (var item in  bullets)
        {
            if(item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        BulletholeInstance[] holes = FindObjectsOfType<BulletholeInstance>();

        foreach (var item in holes)
        {
            if(item != null)
            {
                item.gameObject.SetActive(false);
            }
        }


    }


    public delegate void TriviaTime_del();

    public static TriviaTime_del TriviaTimeStarted;
}
