/*
 * A panel with no behavior of its own beyond BasePanel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsPanel : BasePanel
{
}
