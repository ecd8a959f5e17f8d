/*
 * PropertyAttribute marker with no data, serving as a tag for editor drawing.
 */
using UnityEngine;

public class EnumFlagAttribute : PropertyAttribute {

	public EnumFlagAttribute() {
	}
}
