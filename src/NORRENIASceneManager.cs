/*
 * Opens group, page and window scenes as additive scenes named after their root class and tracks
 * which ones are current. Start loads LaunchGroupScene and then that group's top page. A page
 * change shows the transition loading, waits while a start-scene wait is set, terminates and
 * unloads the old page, loads and initializes the new one, and then fires the finish events. Page
 * history lets BackPageScene return to earlier pages. Windows stack on top of the page, with the
 * back shield shown while any window is open. Every load goes through LoadSceneCo, which handles
 * one scene at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// グループ・ページ・ウィンドウの各シーンを、クラス名のシーンとしてBaseSceneに追加で読み込んで管理する
/// </summary>
public class NORRENIASceneManager : MonoBehaviourSingleton<NORRENIASceneManager> {

	/// <summary>
	/// ページの読み込みが終わるたびに呼ばれる
	/// </summary>
	public event Action onFinishLoading;

	/// <summary>
	/// 次のページの読み込みが終わった時に一度だけ呼ばれる
	/// </summary>
	public event Action onFinishLoadingOnce;

	public GroupSceneRoot currentGroupScene { get; private set; }
	public PageSceneRoot currentPageScene { get; private set; }

	public WindowSceneRoot currentWindowScene {
		get { return windowSceneList.Count > 0 ? windowSceneList[windowSceneList.Count - 1] : null; }
	}

	/// <summary>
	/// True with two or more entries, because the last entry is the current page.
	/// </summary>
	public bool canBackPageScene { get { return pageSceneHistory.Count > 1; } }

	private readonly List<Type> pageSceneHistory = new List<Type>();
	private readonly List<WindowSceneRoot> windowSceneList = new List<WindowSceneRoot>();
	/// <summary>
	/// Set by WaitStartScene; page changes stay behind the loading screen until
	/// CancelWaitStartScene clears it.
	/// </summary>
	private bool isWaitingStartScene;
	private bool isLoadingScene;

	private static LoadingManager loadingManager { get { return LoadingManager.instance; } }
	private static ShieldManager shieldManager { get { return ShieldManager.instance; } }

	public override void Start() {
		base.Start();
		// 起動時はLaunchGroupSceneとそのトップページを開く
		StartCoroutine(LaunchCo());
	}

	/// <summary>
	/// BaseSceneごと破棄される時は、開いているページを終了させる
	/// </summary>
	public override void OnDestroy() {
		if (currentPageScene != null) {
			// No completion callback is passed, since nothing waits for the page once this manager
			// is being destroyed.
			currentPageScene.TermAsync(null);
		}
		base.OnDestroy();
	}

	public void WaitStartScene() {
		isWaitingStartScene = true;
	}

	public void CancelWaitStartScene() {
		isWaitingStartScene = false;
	}

	public void ChangePageScene(Type pageSceneType) {
		StartCoroutine(ChangePageSceneCo(pageSceneType, true));
	}

	public void BackPageScene() {
		if (canBackPageScene) {
			// The current page is removed first so the last entry is the previous page, which
			// loads without being added again. For example, [A, B, C] becomes [A, B] and B loads.
			pageSceneHistory.RemoveAt(pageSceneHistory.Count - 1);
			StartCoroutine(ChangePageSceneCo(pageSceneHistory[pageSceneHistory.Count - 1], false));
		}
	}

	public void OpenWindowScene(Type windowSceneType, WindowSceneRoot.SceneParams sceneParams) {
		StartCoroutine(OpenWindowSceneCo(windowSceneType, sceneParams));
	}

	public void CloseWindowScene(WindowSceneRoot windowScene, Action onClosed) {
		// The window is removed wherever it sits in the list, not only from the top; the shield
		// hides only when the list becomes empty.
		windowSceneList.Remove(windowScene);
		if (windowSceneList.Count == 0) {
			shieldManager.HideWindowBackShield();
		}
		SceneManager.UnloadScene(windowScene.gameObject.scene);
		onClosed.Call();
	}

	public string GetDebugInfoText() {
		return "Group: " + GetSceneName(currentGroupScene)
			+ "\nPage: " + GetSceneName(currentPageScene)
			+ "\nWindow: " + GetSceneName(currentWindowScene);
	}

	private static string GetSceneName(SceneRoot sceneRoot) {
		return sceneRoot != null ? sceneRoot.GetType().Name : "-";
	}

	private IEnumerator LaunchCo() {
		yield return LoadSceneCo(typeof(LaunchGroupScene), aRoot => currentGroupScene = (GroupSceneRoot)aRoot);
		// currentGroupScene is set by the load callback just before this line, so topPageScene
		// reads from the group that was just loaded.
		yield return ChangePageSceneCo(currentGroupScene.topPageScene, true);
	}

	/// <summary>
	/// トランジションのローディングを出し、前のページを終了してから次のページを読み込んで初期化する
	/// </summary>
	private IEnumerator ChangePageSceneCo(Type pageSceneType, bool addHistory) {
		loadingManager.ShowTransitionLoading();
		yield return new WaitWhile(() => isWaitingStartScene);

		if (currentPageScene != null) {
			bool isTerminated = false;
			currentPageScene.TermAsync(() => isTerminated = true);
			// The old scene is unloaded only after the page reports that it has terminated.
			yield return new WaitWhile(() => !isTerminated);
			SceneManager.UnloadScene(currentPageScene.gameObject.scene);
		}

		yield return LoadSceneCo(pageSceneType, aRoot => currentPageScene = (PageSceneRoot)aRoot);
		if (addHistory) {
			// History grows only after the new page has loaded, so canBackPageScene stays false
			// during the first page's load.
			pageSceneHistory.Add(pageSceneType);
		}

		bool isInitialized = false;
		currentPageScene.InitAsync(() => isInitialized = true);
		yield return new WaitWhile(() => !isInitialized);

		loadingManager.HideTransitionLoading();

		onFinishLoading.Call();
		// The handlers are copied and the event cleared before they run, so a handler that
		// subscribes again waits for the next load instead of firing now or being cleared.
		Action finishLoadingOnce = onFinishLoadingOnce;
		onFinishLoadingOnce = null;
		finishLoadingOnce.Call();
	}

	private IEnumerator OpenWindowSceneCo(Type windowSceneType, WindowSceneRoot.SceneParams sceneParams) {
		WindowSceneRoot windowScene = null;
		yield return LoadSceneCo(windowSceneType, aRoot => windowScene = (WindowSceneRoot)aRoot);
		// Added to the end of the list so that currentWindowScene returns it; the shield is shown
		// before Open runs.
		windowSceneList.Add(windowScene);
		shieldManager.ShowWindowBackShield();
		windowScene.Open(sceneParams);
	}

	/// <summary>
	/// クラス名のシーンを追加で読み込み、そのルートにあるクラスを返す。
	/// 読み込みは一つずつ行い、同じシーンを続けて開いてもそれぞれが自分の読み込んだシーンを取る
	/// </summary>
	private IEnumerator LoadSceneCo(Type sceneRootType, Action<SceneRoot> onLoaded) {
		// Waits frame by frame until any load already in progress finishes.
		while (isLoadingScene) {
			yield return null;
		}
		isLoadingScene = true;
		SceneManager.LoadScene(sceneRootType.Name, LoadSceneMode.Additive);
		yield return null;
		isLoadingScene = false;

		// Last takes the newest scene with that name, which, given one load at a time, is the one
		// this call loaded.
		Scene scene = SceneManager.GetAllScenes().Last(aScene => aScene.name == sceneRootType.Name);
		// First throws InvalidOperationException when no root object has the component, and the
		// cast gives null when the component is not a SceneRoot.
		onLoaded(scene.GetRootGameObjects().Select(aRoot => aRoot.GetComponent(sceneRootType)).First(aRoot => aRoot != null) as SceneRoot);
	}
}
