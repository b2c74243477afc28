/*
 * Creates the helper prefab only when no object tagged HELPER exists yet, and keeps it across
 * scene loads.
 */
using UnityEngine;

public class InitHelpers : MonoBehaviour
{
    public GameObject prefabHelper;

	void Awake ()
    {
        InstantiatePrefab(Tags.HELPER, prefabHelper);
    }

    void InstantiatePrefab(string tag, GameObject prefab)
    {
        if (GameObject.FindGameObjectWithTag(tag) == null)
        {
            DontDestroyOnLoad(Instantiate(prefab));
        }
    }
}
