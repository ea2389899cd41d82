/*
 * Keeps one persistent instance across scene loads; only the first instance loads assets, and
 * later copies destroy themselves.
 */
using UnityEngine;

public class AssetManager : MonoBehaviour {

    public static AssetManager instance;


    void Awake()
    {
        DontDestroyOnLoad(this);

        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            ASSET_MANAGER.loadAssets();
        }
    }

}
