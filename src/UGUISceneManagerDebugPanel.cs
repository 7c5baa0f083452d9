/*
 * Shows the scene manager's debug text in a UGUI Text, which the base panel refreshes after each
 * scene load.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UGUIでデバッグ情報表示パネル
/// </summary>
public class UGUISceneManagerDebugPanel : SceneManagerDebugPanel
{
    [SerializeField]
    private Text debugText;

    protected override void UpdateLabel()
    {
        this.debugText.text = NORRENIASceneManager.instance.GetDebugInfoText();
    }
}
