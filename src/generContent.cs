/*
 * Scatters prefabs over terrain while any tree, grass or bush count is above zero. When the timer
 * runs out, a physics step picks random X and Z offsets from 10 to 989 and casts a ray along
 * forward. For each hit tagged terrain, it spawns the first prefab of every kind still owed there
 * and lowers that count.
 */
using UnityEngine;

public class generContent : MonoBehaviour 
{
	public GameObject[] tree;
	public GameObject[] grass;
	public GameObject[] bush;
	private RaycastHit[] hits;
	public int Kol_tree, Kol_grass, Kol_bush;
	private int maxX, maxZ;
	private float timer = 0.001f;

	void Start () 
	{
	}
	
	void FixedUpdate () 
	{
		if (Kol_grass > 0 || Kol_tree > 0 || Kol_bush > 0)
		{
			timer -= Time.deltaTime;
			if (timer <= 0)
			{
				maxX = Random.Range (10, 990);
				maxZ = Random.Range (10, 990);
				 
				var Tpos = new Vector3 (transform.position.x + maxX, transform.position.y, transform.position.z + maxZ);
				hits = Physics.RaycastAll (Tpos, transform.forward, 1000);
				for(int i=0;i<hits.Length;i++) 
				{
					RaycastHit hit = hits[i];
					if (hit.transform.tag == "terrain")
					{
						//tree
						if (Kol_tree > 0)
						{
							Quaternion rotTree = tree[0].transform.rotation;  
							Instantiate (tree[0], hit.point, rotTree);
							Kol_tree--;
						}
						
						//grass
						if (Kol_grass > 0)
						{
							Quaternion rotGrass = grass[0].transform.rotation;  
							Instantiate (grass[0], hit.point, rotGrass);
							Kol_grass--;
						}
						
						//bush
						if (Kol_bush > 0)
						{
							Quaternion rotBush = bush[0].transform.rotation;  
							Instantiate (bush[0], hit.point, rotBush);
							Kol_bush--;
						}
					}
				}
				
				// The timer is then reset to 0.001 and the block below moves the object back to
				// (0, 55, 0). With a fixed step longer than 1 ms, every later step fires again
				// from that point.
				transform.position = Tpos;
				timer = 0.001f;
			}
			
			if (timer > 0)
			{
				var pos = new Vector3 (0, 55, 0);
				transform.position = pos;
			}
		}
	}
}
