/*
 * Slides into the local origin when shown and slides back to its starting position before it is
 * deactivated. Choosing yes erases all saves and reloads the scene, and choosing no pops this
 * panel.
 */
using UnityEngine;
using DG.Tweening;

public class ResetPanel : BasePanel
{
    private Vector3 originalPos;
    private void Start()
    {
        // The position is recorded in Start, before any Show call moves the panel.
        originalPos = transform.localPosition;
    }
    public override void Hide()
    {
        transform.DOLocalMove(originalPos,0.3f).OnComplete(()=>
        {
            // BasePanel.Hide runs only when the slide back has finished.
            base.Hide();
        });
    }
    public override void Show()
    {
        base.Show();
        transform.DOLocalMove(Vector3.zero, 0.3f);
    }

    public void OnClickYes()
    {
        // Calls the base Hide directly, skipping the slide, because the scene reload comes right
        // after.
        base.Hide();
        UIManager.Instance.Reset();
    }
    public void OnClickNo()
    {
        UIManager.Instance.PopPanel();
    }
}
