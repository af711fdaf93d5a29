using UnityEngine;

/// <summary>
/// Whether the excavator is selected; shift tints by it.
/// </summary>
public class excavatorselectionscript : MonoBehaviour {
	public static bool selection;
}
