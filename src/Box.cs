/*
 * Stores per-box data (row, column, type, lock flag, stone and mushroom markers, position, X/Y,
 * location index) behind plain get/set properties, and for most types spawns short-lived star
 * sprites around the box. Start reads Type only once, so Type must be assigned before Unity calls
 * Start for the star check to see it.
 */
using UnityEngine;

public class Box : MonoBehaviour
{
  	private int type;
    private bool islocked;
    private string has_stone;
    private string has_mushroom;
	private int loc_index_value;
    private int row;
    private int colum;
	private Vector3 position;
	public GameObject star;
	/// <summary>
	/// x and y back the X and Y properties and are kept apart from Position; nothing here keeps
	/// them in step.
	/// </summary>
	float x, y;

    // Use this for initialization
    void Start ()
	{
        // Types 8 and 9 get no stars; changing Type after Start neither starts nor stops the
        // repeating call.
        if(Type != 8  && Type != 9)
        {
            // The first star comes after a random 0–5 s delay, then one every 3–5 s; the interval
            // is drawn once, so each box keeps its own fixed rate.
            InvokeRepeating("CreateStar", UnityEngine.Random.Range(0f, 5f), UnityEngine.Random.Range(3f, 5f));
        }
        
    }

    void CreateStar()
    {
        // Each star is placed within ±0.35 units of the box centre on x and y, at world z = 1.
        GameObject pfStar = Instantiate(star, new Vector3(UnityEngine.Random.Range(transform.position.x - 0.35f, transform.position.x + 0.35f),
            UnityEngine.Random.Range(transform.position.y - 0.35f, transform.position.y + 0.35f), 1), Quaternion.identity) as GameObject;
        // Parenting makes the star follow the box and be destroyed along with it.
        pfStar.transform.parent = transform;
        // With a 0.6 s lifetime and at least 3 s between spawns, a box shows at most one star at a
        // time.
        Destroy(pfStar, 0.6f);
    }

    public Vector3 Position
    {
        get
        {
            return position;
        }

        set
        {
            position = value;
        }
    }

    public float X
    {
        get
        {
            return x;
        }

        set
        {
            x = value;
        }
    }

    public float Y
    {
        get
        {
            return y;
        }

        set
        {
            y = value;
        }
    }

    public int Row
    {
        get
        {
            return row;
        }

        set
        {
            row = value;
        }
    }

    public int Colum
    {
        get
        {
            return colum;
        }

        set
        {
            colum = value;
        }
    }

    public int Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }

    public bool Islocked
    {
        get
        {
            return islocked;
        }

        set
        {
            islocked = value;
        }
    }

    public string Has_stone
    {
        get
        {
            return has_stone;
        }

        set
        {
            has_stone = value;
        }
    }

    public string Has_mushroom
    {
        get
        {
            return has_mushroom;
        }

        set
        {
            has_mushroom = value;
        }
    }

	public int Loc_index_value {
		get {
			return loc_index_value;
		}
		set {
			loc_index_value = value;
		}
	}

}
