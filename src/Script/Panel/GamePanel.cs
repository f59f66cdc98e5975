/*
 * A panel with no behavior of its own beyond BasePanel.
 */
using DG.Tweening;
using UnityEngine;

public class GamePanel : BasePanel
{
}
