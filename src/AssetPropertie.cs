/*
 * Read-only holder for an asset's name format, local folder, memory-cache flag and cache category.
 * Caching is off and the category empty unless passed in.
 */
using UnityEngine;

public class AssetPropertie {

    public string nameFormat { get; private set; }
    public string localFolder { get; private set; }
    public bool useMemCache { get; private set; }
    public string cacheCategory { get; private set; }

    public AssetPropertie(string nameFormat, string localFolder, bool useMemCache = false, string cacheCategory = "")
    {
        this.nameFormat = nameFormat;
        this.localFolder = localFolder;
        this.useMemCache = useMemCache;
        this.cacheCategory = cacheCategory;
    }
}
