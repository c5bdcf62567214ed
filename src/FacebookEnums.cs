/// <summary>
/// Two enums: default post audience, and single sign-on login behavior.
/// </summary>
public enum FacebookSessionDefaultAudience
{
    None = 0,
    OnlyMe = 1,
    Friends = 2,
    Everyone = 3
}

public enum FacebookSessionLoginBehavior
{
    SSO_ONLY = 0,
    SSO_WITH_FALLBACK = 1,
    SUPPRESS_SSO = 2
}
