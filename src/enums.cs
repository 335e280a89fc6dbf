/// <summary>
/// Declares the enumerations shared across the program, each giving every member an explicit
/// integer value. Because the values are written out, casting an enum to or from int always yields
/// the listed number, whatever order the members appear in. Several pairs repeat the same member
/// set under different type names, such as the three axis members or the low, normal and high
/// levels.
/// </summary>
public enum CharacterState {
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}
public enum ColorCorrectionMode {
	Simple = 0,
	Advanced = 1,
}
public enum ConstraintAxis {
	X = 0,
	Y = 1,
	Z = 2,
}
/// <summary>
/// Members 0 to 6 follow the listed order; code comparing or casting these relies on those exact
/// numbers.
/// </summary>
public enum ControlState {
	WaitingForFirstTouch = 0,
	WaitingForSecondTouch = 1,
	MovingCharacter = 2,
	WaitingForMovement = 3,
	ZoomingCamera = 4,
	RotatingCamera = 5,
	WaitingForNoFingers = 6,
}
public enum CutsceneBehaviourType {
	PLAY_ANIM = 0,
	SET_POSITION = 1,
}
public enum DesiredAxis {
	X = 0,
	Y = 1,
	Z = 2,
}
public enum DofQualitySetting {
	Low = 0,
	Medium = 1,
	High = 2,
}
public enum DofResolutionSetting {
	Low = 0,
	Normal = 1,
	High = 2,
}
/// <summary>
/// Values 0 to 11 run in listed order, and HEART takes 13 after OTHER's 12.
/// </summary>
public enum DummyPart {
	HEAD = 0,
	NECK = 1,
	FACE = 2,
	CHEST = 3,
	STOMACH = 4,
	LOWER_STOMACH = 5,
	LEFT_HAND = 6,
	LEFT_FOREARM = 7,
	LEFT_ARM = 8,
	RIGHT_HAND = 9,
	RIGHT_FOREARM = 10,
	RIGHT_ARM = 11,
	OTHER = 12,
	HEART = 13,
}
public enum FireMode {
	SEMI_AUTO = 0,
	FULL_AUTO = 1,
	BURST = 2,
}
public enum FireType {
	RAYCAST = 0,
	PHYSIC_PROJECTILE = 1,
}
public enum HitType {
	CONCRETE = 0,
	WOOD = 1,
	METAL = 2,
	OLD_METAL = 3,
	GLASS = 4,
	GENERIC = 5,
}
public enum LensflareStyle {
	Ghosting = 0,
	Hollywood = 1,
	Combined = 2,
}
public enum MainMenuState {
	IDLE = 0,
	OPTIONS = 1,
	GRAPHICS = 2,
	ABOUT = 3,
}
public enum MovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
public enum ObjectState {
	ENABLED = 0,
	DISABLED = 1,
	ENABLING = 2,
	DISABLING = 3,
}
public enum StreamingStep {
	None = 0,
	Helicopter = 1,
	Pilot = 2,
	Wingman = 3,
	Coleague = 4,
	Soldier = 5,
	Terrain = 6,
	Cutscene = 7,
}
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}
public enum TweakMode {
	Simple = 0,
	Advanced = 1,
}
/// <summary>
/// These nine members share names and values 0 to 8 with image_output_enum, so an int cast between
/// the two lands on the same name.
/// </summary>
public enum condition_output_enum {
	add = 0,
	subtract = 1,
	change = 2,
	multiply = 3,
	divide = 4,
	difference = 5,
	average = 6,
	max = 7,
	min = 8,
}
public enum image_output_enum {
	add = 0,
	subtract = 1,
	change = 2,
	multiply = 3,
	divide = 4,
	difference = 5,
	average = 6,
	max = 7,
	min = 8,
	/// <summary>
	/// content is the one member with no counterpart in condition_output_enum.
	/// </summary>
	content = 9,
}
public enum map_type_enum {
	Aerial = 0,
	AerialWithLabels = 1,
	Road = 2,
}
public enum raw_mode_enum {
	Windows = 0,
	Mac = 1,
}
public enum resolution_mode_enum {
	Automatic = 0,
	Heightmap = 1,
	Splatmap = 2,
	Tree = 3,
	Detailmap = 4,
	Object = 5,
	Units = 6,
	Custom = 7,
	/// <summary>
	/// Colormap takes 8 after Custom's 7, so numbers still run in the listed order.
	/// </summary>
	Colormap = 8,
}
