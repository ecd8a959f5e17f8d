namespace Briteto
{
    /// <summary>
    /// Further separate the game into development states to warn about things that aren't 
    /// complete yet
    /// </summary>
    public enum DevelopmentState
    {
        /// <summary>
        /// Zero, so an unset field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Unavailable,        // You shouldn't see this in the game anywhere
        Placeholder,
        Functiontal,
        Alpha,
        Beta,

        /// <summary>
        /// Alias with the same value as Unavailable (1); ToString on that value may give either
        /// name, so compare values, not names.
        /// </summary>
        NotImplemented = Unavailable,
    }

    public enum InGameStructureAudio
    {
        /// <summary>
        /// "Cookies"  
        /// </summary>
        EndMissionTreatsCollected = 0,

        /// <summary>
        /// "Badge"
        /// </summary>
        EndMissionBadgesCollected,

        /// <summary>
        /// "Screenshot boom"
        /// </summary>
        EndMissionScreenshotUnlocked
    }

    public enum MainMenuStructureAudio
    {
        Title = 0,
        TitleLeave,
        MainMenu,
        MissionSelect,
        PhotoReward,
        Settings,
        BadgeCollection
    }

    public enum PawPatrolPuppy
    {
        Chase,
        ChasePolice,
        ChaseSpy,

        Marshall,
        MarshallFire,
        MarshallMedic,
        
        Zuma,
        ZumaLifeguard,

        Skye,
        SkyePilot,

        Rubble,
        RubbleConstruction,

        Rocky,
        RockyRecycle,

        Everest,
        EverestMountaineer,

        Tracker,
        TrackerGuide,

        /// <summary>
        /// None comes last with value 18, so default(PawPatrolPuppy) is Chase, not None.
        /// </summary>
        None
    }

    public enum PuppyUsage
    {
        Playable = 0,
    }

    public enum LocationMissionId
    {
        /// <summary>
        /// Invalid is zero, so an unset mission id reads as invalid; One is 1, Two is 2.
        /// </summary>
        Invalid = 0,

        One,
        Two
    }

    public enum Location
    {
        TheLookout = 0,
        YumisFarm,
        TheRiver,
        TheBay,
        RattlesnakeCanyon,
        SealIsland,
        VolcanoIsland,
        JakesMountain,
        TheJungle,
        /// <summary>
        /// None is 9, after the real locations; default(Location) is TheLookout.
        /// </summary>
        None,
    }

    public enum StructureArea
    {
        Legals = 0,
        SplashScreens,
        Title,
        MainMenu,
        LevelSelect,
        PhotoReward,
        Settings,
        Credits,
        BadgeCollection,
        Compliance,
        /// <summary>
        /// Count is 10, the number of areas; keep it last.
        /// </summary>
        Count
    }

    #region Supported Platforms

    /// <summary>
    /// The list of supported platforms
    /// </summary>
    public enum SupportedPlatforms
    {
        XboxOne,
        PS4,
        Switch,
        New3DS,

        /// <summary>
        /// Count is 4; new platforms go before it.
        /// </summary>
        Count
    }

    /// <summary>
    /// These are the gold badges that each puppy character can unlock
    /// </summary>
    public enum GoldBadgeFlag
    {
        None = 0,
        First = (1 << 0),
        Second = (1 << 1),
        Third = (1 << 2),
        Fourth = (1 << 3),
        Fifth = (1 << 4),
        /// <summary>
        /// All is 31, the five low bits.
        /// </summary>
        All = First | Second | Third | Fourth | Fifth,
    }

    /// <summary>
    /// Helper, to map between the gold badge bitmasks and array indices
    /// </summary>
    public enum GoldBadgeIndex
    {
        /// <summary>
        /// Index i matches flag 1 &lt;&lt; i, e.g. Third (2) matches GoldBadgeFlag.Third (4).
        /// </summary>
        First = 0,
        Second,
        Third,
        Fourth,
        Fifth,
        Count,

        /// <summary>
        /// -1 lies outside any array sized by Count (5).
        /// </summary>
        None = -1
    }

    /// <summary>
    /// Controllr buttons associated with certain actions
    /// </summary>
    public enum ButtonGuideFlag
    {
        None = 0,

        Cancel = (1 << 0),
        Accept = (1 << 1),         
        Move = (1 << 2),
        MoveHorizontal = (1 << 3),
        MoveVertical = (1 << 4),
        View = (1 << 5),
        AcceptAlt = (1 << 6),
        /// <summary>
        /// Menu is 3 (Cancel and Accept); MenuAlt is 65 (Cancel and AcceptAlt).
        /// </summary>
        Menu = Cancel | Accept,
        MenuAlt = Cancel | AcceptAlt
    }

    public enum PuppyAbilityChoice
    {
        /// <summary>
        /// Invalid is -1, so default(PuppyAbilityChoice) is Ability1.
        /// </summary>
        Invalid = -1,
        Ability1,       // The "base" ability..  
        Ability2,       // Or "Alternative"

        Support,

        PullRope
    }

    /// <summary>
    /// Same as PuppyAbilityChoice but equivalent for helping out puppies
    /// (drivers, mostly)
    /// </summary>
    public enum VehicleUsage
    {
        Rollout = 0,
        EnterScene,

        Support
    }

    /// <summary>
    /// The achievements as defined in the campaign to be unlocked
    /// </summary>
    [System.Flags]
    public enum AchievementFlags
    {
        None = 0,

        Mission1    = (1 << 0),
        Mission5    = (1 << 1),
        Mission10   = (1 << 2),
        Mission16   = (1 << 3),
        
        PupsPlayed10 = (1 << 4),

        GoldBadge1      = (1 << 5), 
        GoldBadgeMax1   = (1 << 6),

        GoldBadge20     = (1 << 7),
        GoldBadgeMax16  = (1 << 8),

        Bronze1         = (1 << 9),

        Silver1         = (1 << 10),

        Gold1           = (1 << 11),
        Gold10          = (1 << 12),

        Platinum1       = (1 << 13),
        Platinum10      = (1 << 14),
        Platinum16      = (1 << 15),

        /// <summary>
        /// Count gives the sixteen single-bit members (bits 0 to 15); as a value it equals
        /// PupsPlayed10 (1 &lt;&lt; 4).
        /// </summary>
        Count = 16,

        /// <summary>
        /// All is 65535; a new achievement must be added here too.
        /// </summary>
        All = Mission1 | Mission5 | Mission10 | Mission16 | PupsPlayed10 | GoldBadge1 | GoldBadgeMax1 |
              GoldBadge20 | GoldBadgeMax16 | Bronze1 | Silver1 | Gold1 | Gold10 | Platinum1 |
              Platinum10 | Platinum16
    }

    /// <summary>
    /// Determines which save slot we are using
    /// </summary>
    public enum SaveSlot
    {
        /// <summary>
        /// Count is 1, so Player is the only valid slot.
        /// </summary>
        Invalid = -1,
        Player = 0,
        Count
    }
    #endregion // Supported Platforms

}
