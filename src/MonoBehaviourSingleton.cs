/// <summary>
/// シーンに置かれた唯一のコンポーネントをinstanceで返す。Awakeで登録され、無ければnull
/// </summary>
public abstract class MonoBehaviourSingleton<T> : BaseScript where T : MonoBehaviourSingleton<T> {

	/// <summary>
	/// A static field in a generic class is separate for each T, so each subclass has its own slot;
	/// the most recent Awake overwrites it.
	/// </summary>
	static T _instance;
	public static T instance { get { return _instance; } }

	public override void Awake() {
		base.Awake();
		_instance = (T)this;
	}
}
