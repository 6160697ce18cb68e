// Part of the replacement for the NGUI widget kit: the base of widget containers (grids, tables, bars).
using UnityEngine;

/// <summary>Marks a behaviour that arranges or drives widgets rather than being one.</summary>
public class UIWidgetContainer : MonoBehaviour
{
}
