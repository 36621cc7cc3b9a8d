/*
 * Declares the sets of named values the rest of the program uses to describe game-client data, so
 * that integer codes can be cast to a named member and compared or switched on. Most of these
 * enums take implicit values counted up from zero in declared order. Inserting, removing or
 * reordering a member therefore shifts every later number and changes what a given integer cast
 * maps to. The enums with explicit values leave gaps or a negative code that have no name. Only
 * PvPState is a bit set; every other enum holds one value at a time, and System is imported for
 * its Flags attribute.
 */
using System;

namespace Styx
{
    /// <summary>
    /// List of inventory types
    /// </summary>
    public enum InventoryType
    {
        /// <summary>None</summary>
        None = 0,
        /// <summary>Head (1)</summary>
        Head,
        /// <summary>Neck (2)</summary>
        Neck,
        /// <summary>Shoulder (3)</summary>
        Shoulder,
        /// <summary>Shirt (4)</summary>
        Body,
        /// <summary>Chest (5)</summary>
        Chest,
        /// <summary>Waist (6)</summary>
        Waist,
        /// <summary>Legs (7)</summary>
        Legs,
        /// <summary>Feet (8)</summary>
        Feet,
        /// <summary>Wrists (9)</summary>
        Wrist,
        /// <summary>Hands (10)</summary>
        Hand,
        /// <summary>Finger (11)</summary>
        Finger,
        /// <summary>Trinket (12)</summary>
        Trinket,
        /// <summary>Weapon (13)</summary>
        Weapon,
        /// <summary>Shield (14)</summary>
        Shield,
        /// <summary>Ranged(15)</summary>
        Ranged,
        /// <summary>Back(16)</summary>
        Cloak,
        /// <summary>2H Weapon(17)</summary>
        TwoHandWeapon,
        /// <summary>Bag(18)</summary>
        Bag,
        /// <summary>Tabard(19)</summary>
        Tabard,
        /// <summary>Robes(20)</summary>
        Robe,
        /// <summary>Main hand(not in inventory)(21)</summary>
        WeaponMainHand,
        /// <summary>Off hand(not in inventory)(22)</summary>
        WeaponOffHand,
        /// <summary>Off hand(23)</summary>
        Holdable,
        /// <summary>Ammo(24)</summary>
        Ammo,
        /// <summary>Thrown(25)</summary>
        Thrown,
        /// <summary>Gun/Wand/Bow(26)</summary>
        RangedRight,
        /// <summary>(27)</summary>
        Quiver,
        /// <summary>Librams/Idols/Totems(28)</summary>
        Relic
    }

    /// <summary>
    /// Values are implicit: Fatigue 0, Breath 1, FeignDeath 2 and NotUsed 3. Casting any other
    /// integer still compiles and gives an unnamed value, so a switch over this type needs a
    /// default branch to cover it.
    /// </summary>
    public enum MirrorTimerType
    {
        Fatigue,
        Breath,
        FeignDeath,
        /// <summary>
        /// NotUsed is the last member and holds 3. Removing it would not renumber anything else,
        /// but a raw 3 would then have no name.
        /// </summary>
        NotUsed
    }

    /// <summary>
    /// This enum is not marked Flags, so a status is exactly one of these eleven codes and never a
    /// combination of them. Values run in declared order from None at 0 through TurnIn at 10, with
    /// Incomplete at 5 and Available at 8.
    /// </summary>
    public enum QuestGiverStatus
    {
        None,
        Unavailable,
        LowLevelAvailable,
        LowLevelTurnInRepeatable,
        LowLevelAvailableRepeatable,
        Incomplete,
        TurnInRepeatable,
        AvailableRepeatable,
        Available,
        /// <summary>
        /// TurnInInvisible is 9, between Available (8) and TurnIn (10). Moving it would swap the
        /// meanings of those raw numbers.
        /// </summary>
        TurnInInvisible,
        TurnIn
    }

    /// <summary>
    /// Members count up implicitly until an explicit value resets the counter, so the numbering has
    /// gaps. Normal is 0 and DireBear is 8. The explicit members at 14, 22 and 27 then restart the
    /// count. Integers that fall in a gap cast to an unnamed value, and ToString prints them as
    /// plain digits.
    /// </summary>
    public enum ShapeshiftForm
    {
        Normal,
        Cat,
        TreeOfLife,
        Travel,
        Aqua,
        Bear,
        Ambient,
        Ghoul,
        DireBear,
        /// <summary>
        /// The explicit 14 jumps past 9 through 13, which therefore have no member.
        /// </summary>
        CreatureBear = 14,
        /// <summary>
        /// The explicit 15 is the same number implicit counting would give. Writing it out keeps it
        /// fixed at 15 even if CreatureBear's value is changed.
        /// </summary>
        CreatureCat = 15,
        /// <summary>
        /// Implicit counting resumes from 15, so GhostWolf is 16 and BattleStance, DefensiveStance
        /// and BerserkerStance are 17, 18 and 19.
        /// </summary>
        GhostWolf,
        BattleStance,
        DefensiveStance,
        BerserkerStance,
        /// <summary>
        /// The explicit 22 leaves 20 and 21 unnamed.
        /// </summary>
        Metamorphosis = 22,
        /// <summary>
        /// The explicit 27 restarts the count, so Shadow is 28, FlightForm 29, Stealth 30, Moonkin
        /// 31 and SpiritOfRedemption 32, the highest value.
        /// </summary>
        EpicFlightForm = 27,
        Shadow,
        FlightForm,
        Stealth,
        Moonkin,
        SpiritOfRedemption
    }

    /// <summary>
    /// Every member has an explicit value, sparse between 1 and 124, so the order of declaration
    /// does not matter. A new member must also be given its own explicit number. No member holds 0,
    /// so default(GameObjectDataSlot) is an unnamed value.
    /// </summary>
    public enum GameObjectDataSlot
    {
        /// <summary>
        /// Alternate is the lowest named slot at 1. Slot 2 and every other number not listed here
        /// has no member.
        /// </summary>
        Alternate = 1,
        Opens = 3,
        LockId = 4,
        SpellId = 10,
        NumChairSlots = 11,
        SpellFocusId = 14,
        PageTextId = 15,
        PageTextLanguage = 16,
        PageTextMaterialId = 17,
        CanHighlight = 18,
        FloatingTooltip = 19,
        QuestId = 20,
        TaxiPath = 35,
        MeetingStoneMinLevel = 51,
        MeetingStoneMaxLevel = 52,
        AreaTableId = 53,
        CantUseImmune = 57,
        CantUseCombat = 62,
        CanUseMounted = 91,
        TransportPhysicsId = 99,
        /// <summary>
        /// DestructibleModelData is the highest value at 124. It also ends the enum, but its number
        /// is explicit and not derived from its position.
        /// </summary>
        DestructibleModelData = 124
    }

    /// <summary>
    /// This is one long implicitly numbered list, so each member's value is its position counted
    /// from the shared zero at the top. Inserting or deleting any member renumbers everything after
    /// it and changes which name a raw error integer maps to.
    /// </summary>
    public enum GameError
    {
        None = 0,
        /// <summary>
        /// InvFull is explicitly 0, the same value as None. An error value of 0 compares equal to
        /// both GameError.None and GameError.InvFull, and converting 0 to a name can yield either
        /// one. A caller can only tell them apart from context, never from the value.
        /// </summary>
        InvFull = 0,
        /// <summary>
        /// Implicit counting continues from InvFull's 0, so BankFull is 1, CantEquipLevelI is 2 and
        /// CantEquipSkill is 3.
        /// </summary>
        BankFull,
        CantEquipLevelI,
        CantEquipSkill,
        CantEquipEver,
        CantEquipRank,
        CantEquipRating,
        CantEquipReputation,
        ProficiencyNeeded,
        WrongSlot,
        CantEquipNeedTalent,
        BagFull,
        InternalBagError,
        DestroyNonemptyBag,
        BagInBag,
        TooManySpecialBags,
        TradeEquippedBag,
        AmmoOnly,
        NoSlotAvailable,
        WrongBagType,
        ItemMaxCount,
        NotEquippable,
        CantStack,
        CantSwap,
        SlotEmpty,
        ItemNotFound,
        TooFewToSplit,
        SplitFailed,
        NotABag,
        NotOwner,
        OnlyOneQuiver,
        NoBankSlot,
        NoBankHere,
        ItemLocked,
        TwoHandedEquipped,
        VendorNotInterested,
        VendorHatesYou,
        VendorSoldOut,
        VendorTooFar,
        VendorDoesntBuy,
        NotEnoughMoney,
        ReceiveItemS,
        DropBoundItem,
        TradeBoundItem,
        TradeQuestItem,
        TradeTempEnchantBound,
        TradeGroundItem,
        TradeBag,
        /// <summary>
        /// Counting from BankFull at 1, SpellFailedS is 48, followed by ItemCooldown at 49 and
        /// PotionCooldown at 50.
        /// </summary>
        SpellFailedS,
        ItemCooldown,
        PotionCooldown,
        FoodCooldown,
        SpellCooldown,
        AbilityCooldown,
        SpellAlreadyKnownS,
        PetSpellAlreadyKnownS,
        ProficiencyGainedS,
        SkillGainedS,
        SkillUpSi,
        LearnSpellS,
        LearnAbilityS,
        LearnRecipeS,
        LearnCompanionS,
        InvitePlayerS,
        InviteSelf,
        InvitedToGroupSs,
        InvitedAlreadyInGroupSs,
        AlreadyInGroupS,
        PlayerBusyS,
        NewLeaderS,
        NewLeaderYou,
        NewGuideS,
        NewGuideYou,
        LeftGroupS,
        LeftGroupYou,
        GroupDisbanded,
        DeclineGroupS,
        JoinedGroupS,
        UninviteYou,
        BadPlayerNameS,
        NotInGroup,
        TargetNotInGroupS,
        TargetNotInInstanceS,
        GroupFull,
        NotLeader,
        PlayerDiedS,
        GuildCreateS,
        GuildInviteS,
        InvitedToGuildSss,
        AlreadyInGuildS,
        AlreadyInvitedToGuildS,
        InvitedToGuild,
        AlreadyInGuild,
        GuildAccept,
        GuildDeclineS,
        GuildPermissions,
        GuildJoinS,
        GuildFounderS,
        GuildPromoteSss,
        GuildDemoteSss,
        GuildQuitS,
        GuildLeaveS,
        GuildRemoveSs,
        GuildRemoveSelf,
        GuildDisbandS,
        GuildDisbandSelf,
        GuildLeaderS,
        GuildLeaderSelf,
        GuildPlayerNotFoundS,
        GuildPlayerNotInGuildS,
        GuildPlayerNotInGuild,
        GuildCantPromoteS,
        GuildCantDemoteS,
        GuildNotInAGuild,
        GuildInternal,
        GuildLeaderIsS,
        GuildLeaderChangedSs,
        GuildDisbanded,
        GuildNotAllied,
        GuildLeaderLeave,
        GuildRanksLocked,
        GuildRankInUse,
        GuildRankTooHighS,
        GuildRankTooLowS,
        GuildNameExistsS,
        GuildWithdrawLimit,
        GuildNotEnoughMoney,
        GuildBankConjuredItem,
        GuildBankEquippedItem,
        GuildBankBoundItem,
        GuildBankQuestItem,
        GuildBankWrappedItem,
        GuildBankFull,
        NoGuildCharter,
        OutOfRange,
        PlayerDead,
        ClientLockedOut,
        KilledByS,
        LootLocked,
        LootTooFar,
        LootDidntKill,
        LootBadFacing,
        LootNotstanding,
        LootStunned,
        LootNoUi,
        LootWhileInvulnerable,
        /// <summary>
        /// QuestAcceptedS is 146. The quest-failure members that follow count on from it, with
        /// QuestFailedS at 148.
        /// </summary>
        QuestAcceptedS,
        QuestCompleteS,
        QuestFailedS,
        QuestFailedBagFullS,
        QuestFailedMaxCountS,
        QuestFailedLowLevel,
        QuestFailedMissingItems,
        QuestFailedWrongRace,
        QuestFailedNotEnoughMoney,
        QuestFailedExpansion,
        QuestOnlyOneTimed,
        QuestNeedPrereqs,
        QuestAlreadyOn,
        QuestAlreadyDone,
        QuestAlreadyDoneDaily,
        QuestRewardExpI,
        QuestRewardItemS,
        QuestRewardItemMultIs,
        QuestRewardMoneyS,
        QuestMustChoose,
        QuestLogFull,
        CombatDamageSsi,
        InspectS,
        CantUseItem,
        CantUseItemInArena,
        MustEquipItem,
        PassiveAbility,
        TwoHandedSkillNotFound,
        NoAttackTarget,
        InvalidAttackTarget,
        AttackStunned,
        AttackPacified,
        AttackMounted,
        AttackFleeing,
        AttackConfused,
        AttackCharmed,
        AttackDead,
        AttackPreventedByMechanicS,
        AttackChannel,
        Taxisamenode,
        Taxinosuchpath,
        Taxiunspecifiedservererror,
        Taxinotenoughmoney,
        Taxitoofaraway,
        Taxinovendornearby,
        Taxinotvisited,
        Taxiplayerbusy,
        Taxiplayeralreadymounted,
        Taxiplayershapeshifted,
        Taxiplayermoving,
        Taxinopaths,
        Taxinotstanding,
        NoReplyTarget,
        GenericNoTarget,
        InitiateTradeS,
        TradeRequestS,
        TradeBlockedS,
        TradeTargetDead,
        TradeTooFar,
        TradeCancelled,
        TradeComplete,
        TradeBagFull,
        TradeTargetBagFull,
        TradeMaxCountExceeded,
        TradeTargetMaxCountExceeded,
        AlreadyTrading,
        MountInvalidmountee,
        MountToofaraway,
        MountAlreadymounted,
        MountNotmountable,
        MountNotyourpet,
        MountOther,
        MountLooting,
        MountRacecantmount,
        MountShapeshifted,
        DismountNopet,
        DismountNotmounted,
        DismountNotyourpet,
        SpellFailedTotems,
        SpellFailedReagents,
        SpellFailedReagentsGeneric,
        SpellFailedEquippedItem,
        SpellFailedEquippedItemClassS,
        SpellFailedShapeshiftFormS,
        Badattackfacing,
        Badattackpos,
        ChestInUse,
        UseCantOpen,
        UseLocked,
        DoorLocked,
        ButtonLocked,
        UseLockedWithItemS,
        UseLockedWithSpellS,
        UseLockedWithSpellKnownSi,
        UseTooFar,
        UseBadAngle,
        UseObjectMoving,
        UseSpellFocus,
        UseDestroyed,
        SetLootFreeforall,
        SetLootRoundrobin,
        SetLootMaster,
        SetLootGroup,
        SetLootNbg,
        SetLootThresholdS,
        NewLootMasterS,
        SpecifyMasterLooter,
        TameFailed,
        ChatWhileDead,
        ChatWrongFaction,
        ChatPlayerNotFoundS,
        Newtaxipath,
        NoPet,
        Notyourpet,
        PetNotRenameable,
        QuestObjectiveCompleteS,
        QuestUnknownComplete,
        QuestAddKillSii,
        QuestAddFoundSii,
        QuestAddItemSii,
        QuestAddPlayerKillSii,
        Cannotcreatedirectory,
        Cannotcreatefile,
        PlayerWrongFaction,
        BankslotFailedTooMany,
        BankslotInsufficientFunds,
        BankslotNotbanker,
        FriendDbError,
        FriendListFull,
        FriendAddedS,
        FriendOnlineSs,
        FriendOfflineS,
        FriendNotFound,
        FriendWrongFaction,
        FriendRemovedS,
        FriendError,
        FriendAlreadyS,
        FriendSelf,
        FriendDeleted,
        IgnoreFull,
        IgnoreSelf,
        IgnoreNotFound,
        IgnoreAlreadyS,
        IgnoreAddedS,
        IgnoreRemovedS,
        IgnoreAmbiguous,
        IgnoreDeleted,
        OnlyOneBolt,
        OnlyOneAmmo,
        SpellFailedEquippedSpecificItem,
        WrongBagTypeSubclass,
        CantWrapStackable,
        CantWrapEquipped,
        CantWrapWrapped,
        CantWrapBound,
        CantWrapUnique,
        CantWrapBags,
        /// <summary>
        /// OutOfMana is 303. The resource members that follow run consecutively, with OutOfRage at
        /// 304, OutOfFocus 305, OutOfEnergy 306, OutOfHealth 307, OutOfRunes 308, OutOfRunicPower
        /// 309 and OutOfPowerDisplay 310.
        /// </summary>
        OutOfMana,
        OutOfRage,
        OutOfFocus,
        OutOfEnergy,
        OutOfHealth,
        OutOfRunes,
        OutOfRunicPower,
        OutOfPowerDisplay,
        LootGone,
        MountForceddismount,
        AutofollowTooFar,
        UnitNotFound,
        InvalidFollowTarget,
        InvalidInspectTarget,
        GuildEmblemSuccess,
        GuildEmblemInvalidTabardColors,
        GuildEmblemNoGuild,
        GuildEmblemNotGuildMaster,
        GuildEmblemNotEnoughMoney,
        GuildEmblemInvalidVendor,
        EmblemErrorNoTabardGeoset,
        SpellOutOfRange,
        CommandNeedsTarget,
        NoAmmoS,
        TooBusyToFollow,
        DuelRequested,
        DuelCancelled,
        DeathbindAlreadyBound,
        DeathbindSuccessS,
        NoEmoteWhileRunning,
        ZoneExplored,
        ZoneExploredXp,
        InvalidItemTarget,
        IgnoringYouS,
        FishNotHooked,
        FishEscaped,
        SpellFailedNotunsheathed,
        PetitionOfferedS,
        PetitionSigned,
        PetitionSignedS,
        PetitionDeclinedS,
        PetitionAlreadySigned,
        PetitionRestrictedAccount,
        PetitionAlreadySignedOther,
        PetitionInGuild,
        PetitionCreator,
        PetitionNotEnoughSignatures,
        PetitionNotSameServer,
        PetitionFull,
        SpellUnlearnedS,
        PetSpellRooted,
        PetSpellAffectingCombat,
        PetSpellOutOfRange,
        PetSpellNotBehind,
        PetSpellTargetsDead,
        PetSpellDead,
        PetSpellNopath,
        ItemCantBeDestroyed,
        TicketAlreadyExists,
        TicketCreateError,
        TicketUpdateError,
        TicketDbError,
        TicketNoText,
        TicketTextTooLong,
        ObjectIsBusy,
        ExhaustionWellrested,
        ExhaustionRested,
        ExhaustionNormal,
        ExhaustionTired,
        ExhaustionExhausted,
        NoItemsWhileShapeshifted,
        CantInteractShapeshifted,
        MailQuestItem,
        MailBoundItem,
        MailConjuredItem,
        MailBag,
        MailToSelf,
        MailTargetNotFound,
        MailDatabaseError,
        MailWrappedCod,
        MailSent,
        NotHappyEnough,
        UseCantImmune,
        CantBeDisenchanted,
        CantUseDisarmed,
        AuctionQuestItem,
        AuctionBoundItem,
        AuctionConjuredItem,
        AuctionLimitedDurationItem,
        AuctionWrappedItem,
        AuctionLootItem,
        AuctionBag,
        AuctionDatabaseError,
        AuctionBidOwn,
        AuctionBidIncrement,
        AuctionHigherBid,
        AuctionMinBid,
        AuctionRepairItem,
        AuctionUsedCharges,
        AuctionStarted,
        AuctionRemoved,
        AuctionOutbidS,
        AuctionWonS,
        AuctionSoldS,
        AuctionExpiredS,
        AuctionRemovedS,
        AuctionBidPlaced,
        /// <summary>
        /// LogoutFailed is 410.
        /// </summary>
        LogoutFailed,
        QuestPushSuccessS,
        QuestPushInvalidS,
        QuestPushAcceptedS,
        QuestPushDeclinedS,
        QuestPushBusyS,
        QuestPushLogFullS,
        QuestPushOnquestS,
        QuestPushAlreadyDoneS,
        QuestPushNotDailyS,
        QuestPushTimerExpiredS,
        QuestPushNotInPartyS,
        QuestPushDifferentServerDailyS,
        RaidGroupLowlevel,
        RaidGroupOnly,
        RaidGroupFull,
        RaidGroupRequirementsUnmatch,
        CorpseIsNotInInstance,
        PvpKillHonorable,
        PvpKillDishonorable,
        SpellFailedAlreadyAtFullHealth,
        SpellFailedAlreadyAtFullMana,
        SpellFailedAlreadyAtFullPowerS,
        AutolootMoneyS,
        GenericStunned,
        TargetStunned,
        MustRepairDurability,
        RaidYouJoined,
        RaidYouLeft,
        RaidMemberAddedS,
        RaidMemberRemovedS,
        ClickOnItemToFeed,
        TooManyChatChannels,
        LootRollPending,
        LootPlayerNotFound,
        NotInRaid,
        LoggingOut,
        TargetLoggingOut,
        NotWhileMounted,
        NotWhileShapeshifted,
        NotInCombat,
        NotWhileDisarmed,
        PetBroken,
        TalentWipeError,
        FeignDeathResisted,
        MeetingStoneInQueueS,
        MeetingStoneLeftQueueS,
        MeetingStoneOtherMemberLeft,
        MeetingStonePartyKickedFromQueue,
        MeetingStoneMemberStillInQueue,
        MeetingStoneSuccess,
        MeetingStoneInProgress,
        MeetingStoneMemberAddedS,
        MeetingStoneGroupFull,
        MeetingStoneNotLeader,
        MeetingStoneInvalidLevel,
        MeetingStoneTargetNotInParty,
        MeetingStoneTargetInvalidLevel,
        MeetingStoneMustBeLeader,
        MeetingStoneNoRaidGroup,
        MeetingStoneNeedParty,
        MeetingStoneNotFound,
        GuildemblemSame,
        EquipTradeItem,
        PvpToggleOn,
        PvpToggleOff,
        GroupJoinBattlegroundDeserters,
        GroupJoinBattlegroundS,
        GroupJoinBattlegroundFail,
        GroupJoinBattlegroundTooMany,
        BattlegroundTooManyQueues,
        BattlegroundCannotQueueForRated,
        BattledgroundQueuedForRated,
        BattlegroundTeamLeftQueue,
        BattlegroundNotInBattleground,
        InvalidPromotionCode,
        BgPlayerJoinedSs,
        BgPlayerLeftS,
        RestrictedAccount,
        PlayTimeExceeded,
        ApproachingPartialPlayTime,
        ApproachingPartialPlayTime2,
        ApproachingNoPlayTime,
        ApproachingNoPlayTime2,
        UnhealthyTime,
        ChatRestricted,
        ChatThrottled,
        MailReachedCap,
        InvalidRaidTarget,
        RaidLeaderReadyCheckStartS,
        ReadyCheckInProgress,
        ReadyCheckThrottled,
        DungeonDifficultyFailed,
        DungeonDifficultyChangedS,
        TradeWrongRealm,
        TradeNotOnTaplist,
        ChatPlayerAmbiguousS,
        LootCantLootThatNow,
        LootMasterInvFull,
        LootMasterUniqueItem,
        LootMasterOther,
        FilteringYouS,
        UsePreventedByMechanicS,
        ItemUniqueEquippable,
        LfgLeaderIsLfmS,
        LfgPending,
        ArenaNoTeamIi,
        ArenaTeamCreateS,
        ArenaTeamInviteSs,
        ArenaTeamQuitS,
        ArenaTeamFounderS,
        ArenaTeamInternal,
        AlreadyInArenaTeam,
        AlreadyInArenaTeamS,
        InvitedToArenaTeam,
        AlreadyInvitedToArenaTeamS,
        ArenaTeamNameInvalid,
        ArenaTeamNameExistsS,
        ArenaTeamLeaderLeaveS,
        ArenaTeamPermissions,
        ArenaTeamPlayerNotInTeam,
        ArenaTeamPlayerNotInTeamSs,
        ArenaTeamPlayerNotFoundS,
        ArenaTeamNotAllied,
        ArenaTeamJoinSs,
        ArenaTeamYouJoinS,
        ArenaTeamLeaveSs,
        ArenaTeamLeaderIsSs,
        ArenaTeamLeaderChangedSss,
        ArenaTeamRemoveSss,
        ArenaTeamDisbandedS,
        ArenaTeamTargetTooLowS,
        ArenaTeamTargetTooHighS,
        ArenaTeamTooManyMembersS,
        ArenaTeamLevelTooLowI,
        ArenaTeamNotFound,
        ArenaTeamsLocked,
        NoArenaCharter,
        CantSpeakLangage,
        VendorMissingTurnins,
        BattlegroundNotInTeam,
        NotInBattleground,
        NotEnoughHonorPoints,
        NotEnoughArenaPoints,
        SocketingRequiresMetaGem,
        SocketingMetaGemOnlyInMetaslot,
        ItemMaxCountSocketed,
        SystemDisabled,
        QuestFailedTooManyDailyQuestsI,
        ItemMaxCountEquippedSocketed,
        ItemUniqueEquippableSocketed,
        UserSquelched,
        TooMuchGold,
        /// <summary>
        /// NotBarberSitting is 563.
        /// </summary>
        NotBarberSitting,
        QuestFailedCais,
        InviteRestricted,
        VoiceIgnoreFull,
        VoiceIgnoreSelf,
        VoiceIgnoreNotFound,
        VoiceIgnoreAlreadyS,
        VoiceIgnoreAddedS,
        VoiceIgnoreRemovedS,
        VoiceIgnoreAmbiguous,
        VoiceIgnoreDeleted,
        UnknownMacroOptionS,
        NotDuringArenaMatch,
        PlayerSilenced,
        PlayerUnsilenced,
        ComsatDisconnect,
        ComsatReconnectAttempt,
        ComsatConnectFail,
        DanceCreateDuplicate,
        DanceSaveFailed,
        DanceDeleteFailed,
        MailInvalidAttachmentSlot,
        MailTooManyAttachments,
        MailInvalidAttachment,
        MailAttachmentExpired,
        VoiceChatParentalDisableAll,
        VoiceChatParentalDisableMic,
        ProfaneChatName,
        PlayerSilencedEcho,
        PlayerUnsilencedEcho,
        VoicesessionFull,
        LootCantLootThat,
        ArenaExpiredCais,
        GroupActionThrottled,
        AlreadyPickpocketed,
        NameInvalid,
        NameNoName,
        NameTooShort,
        NameTooLong,
        NameMixedLanguages,
        NameProfane,
        NameReserved,
        NameThreeConsecutive,
        NameInvalidSpace,
        NameConsecutiveSpaces,
        NameRussianConsecutiveSilentCharacters,
        NameRussianSilentCharacterAtBeginningOrEnd,
        NameDeclensionDoesntMatchBaseName,
        ReferAFriendNotReferredBy,
        ReferAFriendTargetTooHigh,
        ReferAFriendInsufficientGrantableLevels,
        ReferAFriendTooFar,
        ReferAFriendDifferentFaction,
        ReferAFriendNotNow,
        ReferAFriendGrantLevelMaxI,
        ReferAFriendSummonLevelMaxI,
        ReferAFriendSummonCooldown,
        ReferAFriendSummonOfflineS,
        ReferAFriendInsufExpanLvl,
        NotSameAccount,
        BadOnUseEnchant,
        TradeSelf,
        TooManySockets,
        ItemMaxLimitCategoryCountExceededIs,
        TradeTargetMaxLimitCategoryCountExceededIs,
        ItemMaxLimitCategorySocketedExceededIs,
        ItemMaxLimitCategoryEquippedExceededIs,
        ShapeshiftFormCannotEquip,
        ItemInventoryFullSatchel,
        ScalingStatItemLevelExceeded,
        PurchaseLevelTooLow,
        GroupSwapFailed,
        InviteInCombat,
        InvalidGlyphSlot,
        GenericNoValidTargets,
        CalendarEventAlertS,
        PetLearnSpellS,
        PetLearnAbilityS,
        PetSpellUnlearnedS,
        InviteUnknownRealm,
        InviteNoPartyServer,
        InvitePartyBusy,
        PartyTargetAmbiguous,
        PartyLfgInviteRaidLocked,
        PartyLfgBootLimit,
        PartyLfgBootCooldownS,
        PartyLfgBootNotEligibleS,
        PartyLfgBootInProgress,
        PartyLfgBootTooFewPlayers,
        PartyLfgBootVoteSucceeded,
        PartyLfgBootVoteFailed,
        PartyLfgBootInCombat,
        PartyLfgBootDungeonComplete,
        PartyLfgBootLootRolls,
        PartyLfgTeleportInCombat,
        RaidDisallowedByLevel,
        BattlegroundInfoThrottled,
        BattlegroundAlreadyIn,
        ArenaTeamChangeFailedQueued,
        NotWhileFalling,
        NotWhileFatigued,
        MaxSockets,
        MultiCastActionTotemS,
        RemoveFromPvpQueueGrantLevel,
        RemoveFromPvpQueueXpGain,
        BattlegroundJoinXpGain,
        RaidDifficultyFailed,
        RaidDifficultyChangedS,
        RaidLockoutChangedS,
        PlayerDifficultyChangedS,
        GmresponseDbError,
        BattlegroundJoinRangeIndex,
        RemoveFromPvpQueueFactionChange,
        BattlegroundJoinFailed,
        BattlegroundJoinTimedOut,
        MailLimitedDurationItem,
        YellRestricted,
        LfgRoleCheckFailed,
        LfgRoleCheckFailedTimeout,
        LfgRoleCheckFailedNotViable,
        LfgGroupFull,
        LfgNoLfgObject,
        LfgNoSlotsPlayer,
        LfgNoSlotsParty,
        LfgMismatchedSlots,
        LfgPartyPlayersFromDifferentRealms,
        LfgMembersNotPresent,
        LfgGetInfoTimeout,
        LfgInvalidSlot,
        LfgDeserterPlayer,
        LfgDeserterParty,
        LfgRandomCooldownPlayer,
        LfgRandomCooldownParty,
        LfgTooManyMembers,
        LfgProposalFailed,
        LfgProposalDeclinedSelf,
        LfgProposalDeclinedParty,
        LfgNoSlotsSelected,
        LfgNoRolesSelected,
        LfgRoleCheckInitiated,
        LfgPlayerDeclinedRoleCheck,
        LfgJoinedQueue,
        LfgJoinedList,
        LfgLeftQueue,
        LfgLeftList,
        LfgRoleCheckAborted,
        LfgCantUseBattleground,
        LfgCantUseDungeons,
        InvalidTeleportLocation,
        CurrencyFull,
        TooFarToInteract,
        DifficultyChangeCooldownS,
        DifficultyChangeWorldstate,
        DifficultyChangeEncounter,
        DifficultyChangeCombat,
        DifficultyChangePlayerBusy,
        DifficultyChangeAlreadyStarted,
        ArenaTeamPartySize,
        QuestForceRemovedS,
        InRandomBg,
        InNonRandomBg,
        AuctionEnoughItems,
        BnFriendSelf,
        BnFriendAlready,
        BnFriendBlocked,
        BnFriendRequestSent,
        /// <summary>
        /// BnBroadcastThrottle is the last member and the highest value at 729. A new member
        /// appended after it takes 730 without renumbering anything else.
        /// </summary>
        BnBroadcastThrottle
    }

    /// <summary>
    /// Flags marks this as a bit set, so one value can hold several states at once. For example,
    /// PVP | InPvPSanctuary is 9, and ToString prints it as "PVP, InPvPSanctuary". Test a single
    /// bit with (state &amp; PvPState.PVP) != 0 or HasFlag rather than with ==, since == fails once
    /// any other bit is also set.
    /// </summary>
    [Flags]
    public enum PvPState
    {
        /// <summary>
        /// None is 0, so HasFlag(PvPState.None) is true for every value, and a bitwise test against
        /// None always yields 0. Only state == PvPState.None detects that no bit is set.
        /// </summary>
        None = 0,
        /// <summary>
        /// PVP is bit 0 (1) and FFAPVP is bit 2 (4), and no member holds 2. An integer 6 therefore
        /// reads as FFAPVP plus an unnamed bit, and ToString prints it as digits rather than names.
        /// </summary>
        PVP = 1,
        FFAPVP = 4,
        /// <summary>
        /// InPvPSanctuary is bit 3 (8), the highest named bit. All three named bits together make
        /// 13.
        /// </summary>
        InPvPSanctuary = 8
    }

    /// <summary>
    /// Values are implicit from Idling at 0 up to ScanDllScanning at 14. Because Idling is 0, it is
    /// also default(GameState), so an uninitialised field reads as Idling and not as Unknown.
    /// </summary>
    public enum GameState
    {
        Idling,
        LoggingIn,
        ChangingRealm,
        SelectingCharacter,
        QueryingRealmList,
        CreatingCharacter,
        DeletingCharacter,

        /// <summary>
        /// ChracterRename is 7. References elsewhere use this exact spelling, so renaming it
        /// changes every use site even though the number stays the same.
        /// </summary>
        ChracterRename,

        /// <summary>
        /// CharacterDecline is 8 and ChangingFactionOrRace is 9.
        /// </summary>
        CharacterDecline,
        
        ChangingFactionOrRace,
        
        /// <summary>
        /// Zoning is 10 and Exiting is 11.
        /// </summary>
        Zoning,
        
        Exiting,
       
        /// <summary>
        /// NonPersonalInfoSurvey is 12.
        /// </summary>
        NonPersonalInfoSurvey,

        /// <summary>
        /// Unknown is 13 and sits between other states rather than at 0 or at the end. To mark a
        /// state as not yet known, code has to assign it explicitly.
        /// </summary>
        Unknown,

        /// <summary>
        /// ScanDllScanning is 14 and is the last member. The trailing comma after it is allowed and
        /// changes no value.
        /// </summary>
        ScanDllScanning,
    }


    /// <summary>
    /// Unknown is explicitly -1, so the count restarts at Login 0 and runs through CharSelect 2,
    /// RealmList 6 and End 9. default(GlueScreen) is therefore Login, not Unknown, so a field that
    /// was never set looks like the login screen unless it is initialised to Unknown.
    /// </summary>
    public enum GlueScreen
    {
        /// <summary>
        /// The negative code keeps Unknown apart from every real screen. Any integer below -1 casts
        /// to an unnamed value.
        /// </summary>
        Unknown = -1,
        Login,
        PatchDownload,
        CharSelect,
        CharCreate,
        TrialConvert,
        Movie,
        RealmList,
        Credits,
        RealmWizard,
        /// <summary>
        /// End is 9, the highest value. RealmWizard is 8 just before it.
        /// </summary>
        End,
    }

    /// <summary>
    /// Run is 0 and therefore the default, and Fly is 1. Any other integer cast to NavType is
    /// unnamed, so a switch needs a default branch.
    /// </summary>
    public enum NavType
    {
        Run,
        Fly
    }

    /// <summary>Types of graphics available for access.</summary>
    public enum GraphicsApi
    {
        /// <summary>
        /// Values are implicit: OpenGL 0, D3D9 1, D3D11 2 and GLL 3. OpenGL is therefore
        /// default(GraphicsApi), the value held before anything is assigned.
        /// </summary>
        OpenGL, // OpenGL graphics library
        D3D9,   // Direct3D version 9
        D3D11,  // Direct3D version 11
        /// <summary>
        /// GLL is 3 and is the last member. The trailing comma after it is allowed and changes no
        /// value.
        /// </summary>
        GLL,
    }
}
