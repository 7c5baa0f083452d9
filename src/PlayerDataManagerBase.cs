/*
 * Holds the current player's state. The latest PlayerData and the session are kept in memory,
 * while the token, id, name and code are persisted through PlayerPrefsX on every set. Applying
 * full or update data stores the object, copies its core id, name and code into prefs, runs a
 * subclass hook, then raises onDataChanged. The two id events fire only when their formatted
 * strings actually change. Subclasses extend the class through Initialize and the Inner hooks.
 */
using System;

/// <summary>
/// プレイヤーデータを管理するクラスの基底クラス
/// </summary>
public abstract class PlayerDataManagerBase
{
    /// <summary>
    /// Starts as a null object, so playerData is never null before the first set.
    /// </summary>
    private PlayerData _playerData = DataObject.GetNullObject<PlayerData>();

    public event Action onIdCodeChanged;
    public event Action onIdNameCodeChanged;
    public event Action onDataChanged;

    public PlayerDataManagerBase()
    {
        this.session = string.Empty;
        this.playerData = DataObject.GetNullObject<PlayerData>();

        // Virtual call from the constructor: a subclass override runs before that subclass's own
        // constructor body and field initializers.
        Initialize();
    }

    protected void NotifyIdCodeChange()
    {
        onIdCodeChanged.Call();
    }
    protected void NotifyIdNameCodeChange()
    {
        onIdNameCodeChanged.Call();
    }
    protected void NotifyDataChange()
    {
        onDataChanged.Call();
    }

    #region property

    /// <summary> プレイヤーデータ </summary>
    public PlayerData playerData
    {
        get
        {
            return _playerData;
        }
        private set
        {
            _playerData = value;
        }
    }

    /// <summary> トークン </summary>
    public string token
    {
        get
        {
            // Each read and write goes to PlayerPrefs, so the token survives restarts while the
            // session does not.
            return PlayerPrefsX.GetString(NORRENIAPlayerPrefsKey.Token, string.Empty);
        }
        set
        {
            PlayerPrefsX.SetStringAndSave(NORRENIAPlayerPrefsKey.Token, value);
        }
    }

    /// <summary> トークンを持っているか </summary>
    public bool hasToken
    {
        get
        {
            return !string.IsNullOrEmpty(this.token);
        }
    }

    /// <summary> セッション </summary>
    public string session { get; set; }

    /// <summary> セッションを持っているかどうか </summary>
    public bool hasSession
    {
        get
        {
            return !string.IsNullOrEmpty(this.session);
        }
    }

    /// <summary> プレイヤーID </summary>
    public int playerId
    {
        get
        {
            return PlayerPrefsX.GetInt(NORRENIAPlayerPrefsKey.PlayerId, 0);
        }
        set
        {
            PlayerPrefsX.SetIntAndSave(NORRENIAPlayerPrefsKey.PlayerId, value);
        }
    }

    /// <summary> プレイヤー名 </summary>
    public string playerName
    {
        get
        {
            return PlayerPrefsX.GetString(NORRENIAPlayerPrefsKey.PlayerName, string.Empty);
        }
        set
        {
            PlayerPrefsX.SetStringAndSave(NORRENIAPlayerPrefsKey.PlayerName, value);
        }
    }

    /// <summary> プレイヤーコード </summary>
    public int playerCode
    {
        get
        {
            return PlayerPrefsX.GetInt(NORRENIAPlayerPrefsKey.PlayerCode, 0);
        }
        set
        {
            PlayerPrefsX.SetIntAndSave(NORRENIAPlayerPrefsKey.PlayerCode, value);
        }
    }

    /// <summary> プレイヤーコードのフォーマット </summary>
    public string playerCodeStr
    {
        get
        {
            // 0 means no code and is shown as "-".
            return this.playerCode != 0 ? this.playerCode.ToString() : "-";
        }
    }

    /// <summary> プレイヤーIDとプレイヤーコード </summary>
    public string playerIdCode
    {
        get
        {
            // Example: id 12 with code 0 gives "id:12 code:-".
            return string.Format("id:{0} code:{1}", this.playerId, this.playerCodeStr);
        }
    }

    /// <summary> プレイヤーID、名前、プレイヤーコード </summary>
    public string playerIdNameCode
    {
        get
        {
            return string.Format("id:{0} name:{1} code:{2}", this.playerId, this.playerName, this.playerCodeStr);
        }
    }

    #endregion

    #region Method

    public void SetPlayerFullData(PlayerFullData playerFullData)
    {
        this.SetPlayerData(playerFullData);
        SetPlayerFullDataInner(playerFullData);
        NotifyDataChange();
    }

    public void SetPlayerUpdateData(PlayerUpdateData playerUpdateData)
    {
        this.SetPlayerData(playerUpdateData);
        SetPlayerUpdateDataInner(playerUpdateData);
        NotifyDataChange();
    }

    public void SetPlayerData(PlayerData playerData)
    {
        this.playerData = playerData;
        // coreData must be non-null.
        var _coreData = playerData.coreData;

        // Captured before the writes so the comparison can see the change; renaming alone fires
        // only the id/name/code event.
        var oldIdCode = this.playerIdCode;
        var oldIdNameCode = this.playerIdNameCode;

        // Each setter saves to PlayerPrefs immediately.
        this.playerId = _coreData.id;
        this.playerName = _coreData.name;
        this.playerCode = _coreData.playerCode;

        if (oldIdCode != this.playerIdCode)
        {
            NotifyIdCodeChange();
        }

        if (oldIdNameCode != this.playerIdNameCode)
        {
            NotifyIdNameCodeChange();
        }
    }

    /// <summary>
    /// Resets the stored identity, but the playerData object is left as it is and no event is
    /// raised.
    /// </summary>
    public void ClearPlayerData()
    {
        this.token = string.Empty;
        this.session = string.Empty;

        this.playerId = 0;
        this.playerName = string.Empty;
        this.playerCode = 0;

        ClearPlayerDataInner();
    }

    /// <summary>
    /// Empty hooks for subclasses; Initialize runs from the base constructor.
    /// </summary>
    protected virtual void Initialize() { }
    #endregion

    #region virtual method
    protected virtual void SetPlayerFullDataInner(PlayerFullData playerFullData) { }
    protected virtual void SetPlayerUpdateDataInner(PlayerUpdateData playerUpdateData) { }
    protected virtual void ClearPlayerDataInner() { }
    #endregion

}
