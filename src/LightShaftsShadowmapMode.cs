/// <summary>
/// Selects between a dynamic and a static shadow map for light shafts.
/// </summary>
public enum LightShaftsShadowmapMode : int {
	Dynamic = 0,
	Static = 1,
}
