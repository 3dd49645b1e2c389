/*
 * Declares shared enums, delegates, option structs and interfaces used by the game code and by the
 * tweening, JSON, water and sprite libraries, and holds almost no logic of its own. Enums without
 * explicit values number their members from 0 in order. Where values are given, casts to int
 * return exactly those numbers, and a default-initialized field holds 0 even when no member has
 * that value.
 */
using System;
using UnityEngine;

/// <summary>
/// The first member, none, is 0, so an unset AlignPos field reads as none.
/// </summary>
public enum AlignPos
{
    none,
    upperCenter,
    upperRight,
    upperLeft,
    DownCenter,
    DownRight,
    DownLeft,
    MiddleCenter,
    MiddleLeft,
    MiddleRight,
    Manual,
    Left
}

[Serializable]
public enum BloomScreenBlendMode
{
    Screen,
    Add
}

[Serializable]
public enum BokehDestination
{
    /// <summary>
    /// Numbering starts at 1, so default(BokehDestination) is 0 and matches no named member;
    /// Foreground is 2 and BackgroundAndForeground is 3.
    /// </summary>
    Background = 1,
    Foreground,
    BackgroundAndForeground
}

[Serializable]
public enum ColorCorrectionMode
{
    Simple,
    Advanced
}

public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended
}

public enum DailyAchievementType
{
    KILL_ZOMBIES,
    TIMES_PLAYED,
    USE_OBJECT
}

public enum DistanceUnit
{
    Pixels,
    Inches,
    Centimeters
}

[Serializable]
public enum Dof34QualitySetting
{
    /// <summary>
    /// Starts at 1 like BokehDestination, so an unset field holds 0, which names no quality
    /// setting.
    /// </summary>
    OnlyBackground = 1,
    BackgroundAndForeground
}

[Serializable]
public enum DofBlurriness
{
    /// <summary>
    /// The explicit values mean a cast to int yields 1, 2 or 4 rather than 0, 1, 2.
    /// </summary>
    Low = 1,
    High = 2,
    VeryHigh = 4
}

[Serializable]
public enum DofResolution
{
    /// <summary>
    /// High is 2, Medium 3 and Low 4, so the int value rises as the named resolution falls.
    /// </summary>
    High = 2,
    Medium = 3,
    Low = 4
}

[Serializable]
public enum EdgeDetectMode
{
    TriangleDepthNormals,
    RobertsCrossDepthNormals,
    SobelDepth,
    SobelDepthThin,
    TriangleLuminance
}

public enum FingerHoverPhase
{
    None,
    Enter,
    Exit
}

public enum FingerMotionPhase
{
    None,
    Started,
    Updated,
    Ended
}

public enum GameEventType
{
    ZOMBIE_KILLED,
    HOLLOW_BULLET,
    DOG,
    RADAR,
    SPANKY,
    MISSION_COMPLETED
}

public enum GestureResetMode
{
    Default,
    NextFrame,
    EndOfTouchSequence
}

[Serializable]
public enum HDRBloomMode
{
    Auto,
    On,
    Off
}

/// <summary>
/// Describes an offer through settable properties. CheckCondition returns a bool whose meaning each
/// implementer decides.
/// </summary>
public interface IOffer
{
    int Priority { get; set; }
    int ID { get; set; }
    bool OfferDone { get; set; }
    string Title { get; set; }
    int WeaponID { get; set; }
    int WeaponUpgradeLevel { get; set; }
    bool CustomCoin { get; set; }
    int CustomCoinPrice { get; set; }
    int MoneyOrGold { get; set; }
    int PercentageOffered { get; set; }
    bool CheckCondition();
}

/// <summary>
/// Slice takes a plane given by a world-space point and normal and returns the resulting objects as
/// an array.
/// </summary>
public interface ISliceable
{
    GameObject[] Slice(Vector3 positionInWorldSpace, Vector3 normalInWorldSpace);
}

[Serializable]
public enum LensflareStyle34
{
    Ghosting,
    Anamorphic,
    Combined
}

[Serializable]
public enum MovementTransferOnJump
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
}

/// <summary>
/// Save turns a T into a string and Load parses one back. The ref overload lets an implementation
/// fill or replace the caller's existing value instead of returning a new one.
/// </summary>
public interface PlayerPrefsStringDataSerializer<T>
{
    string Save(T data);
    T Load(string source);
    void Load(string source, ref T data);
}

public enum PopUpType
{
    RATE_POPUP,
    GIFT,
    DAILY_POPUP,
    ONE_TIME_OFFER_POPUP,
    STARTERPACK_POPUP
}

public enum ShadowVolumeBackend
{
    StencilBuffer,
    StencilBufferNoTwoSided,
    AlphaChannel,
    AlphaChannelNoBlendOp
}

[Serializable]
public enum ShaftsScreenBlendMode
{
    Screen,
    Add
}

[Serializable]
public enum SunShaftsResolution
{
    Low,
    Normal,
    High
}

public enum TTSQueueMode
{
    Flush,
    Add
}

[Serializable]
public enum TweakMode34
{
    Basic,
    Complex
}

public enum TwistMethod
{
    Standard,
    Pivot
}

[Flags]
public enum tk2dTileFlags
{
    /// <summary>
    /// Each flag is a single bit (bits 24, 25 and 26), so they combine with | and test with &amp;,
    /// and None (0) means no flag is set.
    /// </summary>
    None = 0x0,
    FlipX = 0x1000000,
    FlipY = 0x2000000,
    Rot90 = 0x4000000,
}

namespace Boomlagoon.JSON
{
    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }
}

namespace DG.Tweening
{
    public enum AutoPlay
    {
        None,
        AutoPlaySequences,
        AutoPlayTweeners,
        All
    }

    [Flags]
    public enum AxisConstraint
    {
        /// <summary>
        /// X, Y, Z and W are separate bits (2, 4, 8, 16) and can be ORed together. No member uses
        /// bit 1, and None is 0.
        /// </summary>
        None = 0x0,
        W = 0x10,
        X = 0x2,
        Y = 0x4,
        Z = 0x8
    }

    /// <summary>
    /// Takes elapsed time, total duration and two shaping parameters, and returns an eased float.
    /// </summary>
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum PathMode
    {
        Ignore,
        Full3D,
        TopDown2D,
        Sidescroller2D
    }

    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }

    public enum ScrambleMode
    {
        None,
        All,
        Uppercase,
        Lowercase,
        Numerals,
        Custom
    }

    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    public enum TweenType
    {
        Tweener,
        Sequence,
        Callback
    }

    public enum UpdateType
    {
        Normal,
        Late,
        Fixed
    }
}

namespace DG.Tweening.Core
{
    using System;

    /// <summary>
    /// The out modifier makes the getter covariant, so a getter returning a derived type fits where
    /// one for its base type is expected.
    /// </summary>
    public delegate T DOGetter<out T>();

    /// <summary>
    /// The in modifier makes the setter contravariant, so a setter that accepts a base type can
    /// stand in for one taking a derived type.
    /// </summary>
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Core.Enums
{
    internal enum FilterType
    {
        All,
        TargetOrId,
        TargetAndId,
        DOGetter
    }

    internal enum SpecialStartupMode
    {
        None,
        SetLookAt,
        SetShake,
        SetPunch,
        SetCameraShakePosition
    }

    internal enum UpdateMode
    {
        Update,
        Goto,
        IgnoreOnUpdate
    }

    public enum UpdateNotice
    {
        None,
        RewindStep
    }
}

namespace DG.Tweening.Plugins.Core
{
    using DG.Tweening.Core;

    /// <summary>
    /// Exposes the pieces a plugin setup needs: the end value, the options and the getter/setter
    /// pair that reads and writes the tweened value.
    /// </summary>
    public interface IPlugSetter<T1, out T2, TPlugin, out TPlugOptions>
    {
        T2 EndValue();
        TPlugOptions GetOptions();
        DOGetter<T1> Getter();
        DOSetter<T1> Setter();
    }
}

namespace DG.Tweening.Plugins.Options
{
    using DG.Tweening;
    using UnityEngine;

    public struct ColorOptions
    {
        public bool alphaOnly;
    }

    public struct FloatOptions
    {
        public bool snapping;
    }

    public enum OrientType
    {
        None,
        ToPath,
        LookAtTransform,
        LookAtPosition
    }

    public struct QuaternionOptions
    {
        internal RotateMode rotateMode;
        internal AxisConstraint axisConstraint;
        internal Vector3 up;
    }

    public struct RectOptions
    {
        public bool snapping;
    }

    /// <summary>
    /// The two internal stripped lengths sit beside the public options but cannot be set from
    /// outside the assembly.
    /// </summary>
    public struct StringOptions
    {
        public bool richTextEnabled;
        public ScrambleMode scrambleMode;
        public char[] scrambledChars;
        internal int startValueStrippedLength;
        internal int changeValueStrippedLength;
    }

    public struct Vector3ArrayOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
        internal float[] durations;
    }

    public struct VectorOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
    }
}

namespace LitJson
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }

    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    /// <summary>
    /// Both delegate pairs exist in an internal object-typed form and a public generic form that
    /// callers can supply with concrete types.
    /// </summary>
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    internal delegate object ImporterFunc(object input);

    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    /// <summary>
    /// Info holds either a field or a property, and IsField says which one, so readers know how to
    /// get and set it; Type is the member's type.
    /// </summary>
    internal struct PropertyMetadata
    {
        public System.Reflection.MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    public delegate IJsonWrapper WrapperFactory();
}

namespace IxdaRen.DynamicWaterSystem
{
    using UnityEngine;

    public interface IDynamicWaterFieldState
    {
        /// <summary>
        /// The two-argument overload takes only x and z, with no height.
        /// </summary>
        float GetWaterLevel(Vector3 position);
        float GetWaterLevel(float x, float y, float z);
        float GetWaterLevel(float x, float z);
    }

    public interface IDynamicWaterFluidVolume : IDynamicWaterFieldState
    {
        /// <summary>
        /// The lowercase name matches the transform property every Component has, so a
        /// MonoBehaviour meets this member without extra code.
        /// </summary>
        Transform transform { get; }
        Vector2 Size { get; }

        float Density { get; }

        BoxCollider Collider { get; }

        void CreateSplash(Vector3 center, float radius, float force);
    }

    public interface IDynamicWaterMeshSettings
    {
        bool CalculateNormals { get; }
        bool UseFastNormals { get; }
        bool SetTangents { get; }
        
    }

    public interface IDynamicWaterSolverFieldState
    {
        float GetFieldValue(float x, float z);
    }

    /// <summary>
    /// Groups the arrays a Unity Mesh is built from: triangle indices plus vertices, normals,
    /// tangents, UVs and 32-bit colors.
    /// </summary>
    internal struct MeshStruct
    {
        public int[] Triangles;
        public Vector3[] Vertices;
        public Vector3[] Normals;
        public Vector4[] Tangents;
        public Vector2[] UV;
        public Color32[] Colors32;
    }
}

namespace NativeDialogModes
{
    public enum eModes
    {
        WEBVIEW_DIALOG_MODE,
        FAST_APP_SWITCH_SHARE_DIALOG
    }
}

namespace DranoRia.SyriRia
{
    public enum PlaneTriResult
    {
        PTR_FRONT,
        PTR_BACK,
        PTR_SPLIT
    }
}

namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        /// <summary>
        /// Lets a caller ask whether an object depends on a given sprite collection before telling
        /// it to rebuild with ForceBuild.
        /// </summary>
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
    }
}
