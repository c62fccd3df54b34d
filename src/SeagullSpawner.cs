using UnityEngine;

/// <summary>
/// Class for spawning seagulls, having a position range. The limit of seagulls in the scene is set by the maxSeagulls
/// variable, which initially can be 0, as with currentSeagulls. Exemple: if maxSeagulls = 3 and currentSeagulls = 0 0 < 3?  true, 
/// a seagull will be instantiated so that currentSeagulls++, until only 3 seagulls are created. This mechanism allows for the
/// removal of seagulls, since the total seagulls in the scene minus 1 is removed in the SeagullMove class when destroying the entity, 
/// which causes the number of seagulls in the scene to be changed.
/// </summary>
public class SeagullSpawner : MonoBehaviour
{

    public GameObject SeagullPrefab;
    public int maxSeagulls;
    public int currentSeagulls;

    private Vector2 min;
    private Vector2 max;

    // Start is called before the first frame update
    void Start()
    {
        min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
        max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
    }

    // Update is called once per frame
    void Update()
    {
        // At most one bird is created per frame, so filling up to maxSeagulls takes that many
        // frames.
        if (currentSeagulls < maxSeagulls)
        {
            GameObject seagull = Instantiate(SeagullPrefab);
            // Birds start 300 to 1000 units left of the view, in the top 30% of its height; with
            // max.y = 10 the height falls between 7 and 10.
            seagull.transform.position = new Vector2(Random.Range(min.x - 1000, min.x - 300), Random.Range(max.y * 0.7f, max.y));
            // Passing true keeps the world position just set instead of reinterpreting it relative
            // to the spawner.
            seagull.transform.SetParent(this.transform, true);
            currentSeagulls += 1;
        }
    }
}
