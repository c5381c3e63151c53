/*
 * Declares ninety empty sealed classes, numbered 01 to 90, each holding one static field named
 * Instance whose type is the class itself. No class declares any other member, so an instance
 * carries no data and is useful only for its reference identity. Nothing in these classes assigns
 * an Instance field, so each reads as null until some code stores an object there. No constructor
 * is declared, so every class keeps the implicit parameterless constructor, and code in the
 * assembly can create more objects besides the one held in Instance.
 */
namespace TelsaNex.OSSkin.Internal
{
    /// <summary>
    /// A plain static field, neither readonly nor volatile, so it can be reassigned at any time;
    /// there is one value per class for the AppDomain, not one per object.
    /// </summary>
    internal sealed class SharedInstance01 { internal static SharedInstance01 Instance; }
    /// <summary>
    /// The class is sealed and the field is typed as the class itself, so Instance can hold only
    /// null or an object of exactly this class.
    /// </summary>
    internal sealed class SharedInstance02 { internal static SharedInstance02 Instance; }
    /// <summary>
    /// These classes share no base type or interface, so code can treat the Instance fields alike
    /// only through object or reflection.
    /// </summary>
    internal sealed class SharedInstance03 { internal static SharedInstance03 Instance; }
    internal sealed class SharedInstance04 { internal static SharedInstance04 Instance; }
    /// <summary>
    /// protected internal on a member of a sealed class: no derived class can exist, so the
    /// protected part grants nothing and access is the same as internal. The same applies to every
    /// other class here marked this way.
    /// </summary>
    internal sealed class SharedInstance05 { protected internal static SharedInstance05 Instance; }
    /// <summary>
    /// Writing a reference is atomic in .NET, but no lock or memory barrier orders reads and writes
    /// of these fields across threads.
    /// </summary>
    internal sealed class SharedInstance06 { internal static SharedInstance06 Instance; }
    internal sealed class SharedInstance07 { internal static SharedInstance07 Instance; }
    internal sealed class SharedInstance08 { internal static SharedInstance08 Instance; }
    internal sealed class SharedInstance09 { protected internal static SharedInstance09 Instance; }
    internal sealed class SharedInstance10 { protected internal static SharedInstance10 Instance; }
    internal sealed class SharedInstance11 { internal static SharedInstance11 Instance; }
    internal sealed class SharedInstance12 { protected internal static SharedInstance12 Instance; }
    internal sealed class SharedInstance13 { protected internal static SharedInstance13 Instance; }
    internal sealed class SharedInstance14 { protected internal static SharedInstance14 Instance; }
    internal sealed class SharedInstance15 { protected internal static SharedInstance15 Instance; }
    internal sealed class SharedInstance16 { internal static SharedInstance16 Instance; }
    internal sealed class SharedInstance17 { protected internal static SharedInstance17 Instance; }
    internal sealed class SharedInstance18 { protected internal static SharedInstance18 Instance; }
    internal sealed class SharedInstance19 { internal static SharedInstance19 Instance; }
    internal sealed class SharedInstance20 { protected internal static SharedInstance20 Instance; }
    internal sealed class SharedInstance21 { internal static SharedInstance21 Instance; }
    internal sealed class SharedInstance22 { protected internal static SharedInstance22 Instance; }
    internal sealed class SharedInstance23 { protected internal static SharedInstance23 Instance; }
    internal sealed class SharedInstance24 { internal static SharedInstance24 Instance; }
    internal sealed class SharedInstance25 { protected internal static SharedInstance25 Instance; }
    internal sealed class SharedInstance26 { internal static SharedInstance26 Instance; }
    internal sealed class SharedInstance27 { protected internal static SharedInstance27 Instance; }
    internal sealed class SharedInstance28 { internal static SharedInstance28 Instance; }
    internal sealed class SharedInstance29 { internal static SharedInstance29 Instance; }
    internal sealed class SharedInstance30 { protected internal static SharedInstance30 Instance; }
    internal sealed class SharedInstance31 { internal static SharedInstance31 Instance; }
    internal sealed class SharedInstance32 { internal static SharedInstance32 Instance; }
    internal sealed class SharedInstance33 { internal static SharedInstance33 Instance; }
    internal sealed class SharedInstance34 { protected internal static SharedInstance34 Instance; }
    internal sealed class SharedInstance35 { internal static SharedInstance35 Instance; }
    internal sealed class SharedInstance36 { internal static SharedInstance36 Instance; }
    internal sealed class SharedInstance37 { protected internal static SharedInstance37 Instance; }
    internal sealed class SharedInstance38 { internal static SharedInstance38 Instance; }
    internal sealed class SharedInstance39 { internal static SharedInstance39 Instance; }
    internal sealed class SharedInstance40 { protected internal static SharedInstance40 Instance; }
    internal sealed class SharedInstance41 { internal static SharedInstance41 Instance; }
    internal sealed class SharedInstance42 { protected internal static SharedInstance42 Instance; }
    internal sealed class SharedInstance43 { protected internal static SharedInstance43 Instance; }
    internal sealed class SharedInstance44 { protected internal static SharedInstance44 Instance; }
    internal sealed class SharedInstance45 { protected internal static SharedInstance45 Instance; }
    internal sealed class SharedInstance46 { internal static SharedInstance46 Instance; }
    internal sealed class SharedInstance47 { internal static SharedInstance47 Instance; }
    internal sealed class SharedInstance48 { protected internal static SharedInstance48 Instance; }
    internal sealed class SharedInstance49 { protected internal static SharedInstance49 Instance; }
    internal sealed class SharedInstance50 { protected internal static SharedInstance50 Instance; }
    internal sealed class SharedInstance51 { internal static SharedInstance51 Instance; }
    internal sealed class SharedInstance52 { internal static SharedInstance52 Instance; }
    internal sealed class SharedInstance53 { internal static SharedInstance53 Instance; }
    internal sealed class SharedInstance54 { internal static SharedInstance54 Instance; }
    internal sealed class SharedInstance55 { protected internal static SharedInstance55 Instance; }
    internal sealed class SharedInstance56 { internal static SharedInstance56 Instance; }
    internal sealed class SharedInstance57 { internal static SharedInstance57 Instance; }
    internal sealed class SharedInstance58 { protected internal static SharedInstance58 Instance; }
    internal sealed class SharedInstance59 { protected internal static SharedInstance59 Instance; }
    internal sealed class SharedInstance60 { protected internal static SharedInstance60 Instance; }
    internal sealed class SharedInstance61 { protected internal static SharedInstance61 Instance; }
    internal sealed class SharedInstance62 { protected internal static SharedInstance62 Instance; }
    internal sealed class SharedInstance63 { internal static SharedInstance63 Instance; }
    internal sealed class SharedInstance64 { internal static SharedInstance64 Instance; }
    internal sealed class SharedInstance65 { protected internal static SharedInstance65 Instance; }
    internal sealed class SharedInstance66 { protected internal static SharedInstance66 Instance; }
    internal sealed class SharedInstance67 { internal static SharedInstance67 Instance; }
    internal sealed class SharedInstance68 { protected internal static SharedInstance68 Instance; }
    internal sealed class SharedInstance69 { internal static SharedInstance69 Instance; }
    internal sealed class SharedInstance70 { protected internal static SharedInstance70 Instance; }
    internal sealed class SharedInstance71 { internal static SharedInstance71 Instance; }
    internal sealed class SharedInstance72 { protected internal static SharedInstance72 Instance; }
    internal sealed class SharedInstance73 { protected internal static SharedInstance73 Instance; }
    internal sealed class SharedInstance74 { protected internal static SharedInstance74 Instance; }
    internal sealed class SharedInstance75 { protected internal static SharedInstance75 Instance; }
    internal sealed class SharedInstance76 { internal static SharedInstance76 Instance; }
    internal sealed class SharedInstance77 { internal static SharedInstance77 Instance; }
    internal sealed class SharedInstance78 { protected internal static SharedInstance78 Instance; }
    internal sealed class SharedInstance79 { protected internal static SharedInstance79 Instance; }
    internal sealed class SharedInstance80 { internal static SharedInstance80 Instance; }
    internal sealed class SharedInstance81 { protected internal static SharedInstance81 Instance; }
    internal sealed class SharedInstance82 { protected internal static SharedInstance82 Instance; }
    internal sealed class SharedInstance83 { protected internal static SharedInstance83 Instance; }
    internal sealed class SharedInstance84 { internal static SharedInstance84 Instance; }
    internal sealed class SharedInstance85 { internal static SharedInstance85 Instance; }
    internal sealed class SharedInstance86 { internal static SharedInstance86 Instance; }
    internal sealed class SharedInstance87 { internal static SharedInstance87 Instance; }
    internal sealed class SharedInstance88 { protected internal static SharedInstance88 Instance; }
    internal sealed class SharedInstance89 { protected internal static SharedInstance89 Instance; }
    /// <summary>
    /// The numbering runs without gaps up to this class; each class stands alone, so adding one
    /// means declaring another sealed class with its own self-typed field.
    /// </summary>
    internal sealed class SharedInstance90 { protected internal static SharedInstance90 Instance; }
}
