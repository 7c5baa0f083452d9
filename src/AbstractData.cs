/*
 * Base for records stored in a DataObject, adding an integer id kept under the "id" key. It also
 * gives subclasses static shortcuts to the master data, player data and database singletons.
 */
using System.Collections.Generic;

public abstract class AbstractData : DataObject, Identifiable {

    protected static MasterDataManager masterDataManager
    {
        get { return MasterDataManager.instance; } 
    }

    protected static PlayerDataManager playerDataManager
    {
        get { return PlayerDataManager.instance; }
    }

    protected static Database database
    {
        get { return Database.instance; }
    }

    public AbstractData(){}
	public AbstractData(string json): base(json){}
	public AbstractData (Dictionary<string, object> data): base(data){}
    public AbstractData(DataObject dataObject) : base(dataObject) { }

    public int id { get { return GetInt("id", 0); } set { SetInt("id", value); } }
}
