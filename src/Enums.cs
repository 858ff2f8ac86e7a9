/// <summary>
/// Named integer options for image effects (anti-aliasing, bloom, bokeh, depth of field, edge
/// detection, lens flare, sun shafts), jump movement transfer and radar placement, each with its
/// numeric value given explicitly.
/// </summary>
public enum AAMode : int
{
	FXAA2 = 0,
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}
public enum BloomScreenBlendMode : int
{
	Screen = 0,
	Add = 1,
}
/// <summary>
/// BackgroundAndForeground is 3, the sum of Background (1) and Foreground (2).
/// </summary>
public enum BokehDestination : int
{
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3,
}
public enum ColorCorrectionMode : int
{
	Simple = 0,
	Advanced = 1,
}
public enum Dof34QualitySetting : int
{
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}
public enum DofBlurriness : int
{
	Low = 1,
	High = 2,
	VeryHigh = 4,
}
public enum DofResolution : int
{
	High = 2,
	Medium = 3,
	Low = 4,
}
public enum EdgeDetectMode : int
{
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
	TriangleLuminance = 4,
}
public enum HDRBloomMode : int
{
	Auto = 0,
	On = 1,
	Off = 2,
}
public enum LensflareStyle34 : int
{
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}
public enum MovementTransferOnJump : int
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
public enum ShaftsScreenBlendMode : int
{
	Screen = 0,
	Add = 1,
}
public enum SunShaftsResolution : int
{
	Low = 0,
	Normal = 1,
	High = 2,
}
public enum TweakMode34 : int
{
	Basic = 0,
	Complex = 1,
}
/// <summary>
/// The first nine values step through a three-by-three grid row by row, so value = row * 3 +
/// column, for example bottomCenter = 2 * 3 + 1 = 7; custom comes after the grid.
/// </summary>
public enum radarLocationValues : int
{
	topLeft = 0,
	topCenter = 1,
	topRight = 2,
	middleLeft = 3,
	middleCenter = 4,
	middleRight = 5,
	bottomLeft = 6,
	bottomCenter = 7,
	bottomRight = 8,
	custom = 9,
}
