/// <summary>
/// Declares the enumerations for character movement, connection and peer lifecycle, disconnect
/// causes, join and matchmaking choices, rigidbody and transform serialization, log levels, message
/// targets and view synchronization. Each member has an explicit value, so its number does not
/// depend on where it is declared.
/// </summary>
public enum CharacterState
{
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}

public enum ConnectionState
{
	Disconnected = 0,
	Connecting = 1,
	Connected = 2,
	Disconnecting = 3,
	InitializingApplication = 4,
}

/// <summary>
/// These values are not consecutive and are not declared in numeric order, so code must compare
/// causes by name rather than by range.
/// </summary>
public enum DisconnectCause
{
	ExceptionOnConnect = 1023,
	SecurityExceptionOnConnect = 1022,
	TimeoutDisconnect = 1040,
	InternalReceiveException = 1039,
	DisconnectByServer = 1041,
	DisconnectByServerLogic = 1043,
	DisconnectByServerUserLimit = 1042,
	Exception = 1026,
	InvalidRegion = 32756,
	MaxCcuReached = 32757,
}

/// <summary>
/// Internal, so this type is visible only inside its own assembly.
/// </summary>
internal enum JoinType
{
	CreateGame = 0,
	JoinGame = 1,
	JoinRandomGame = 2,
}

/// <summary>
/// The byte base type limits every member to the range 0 to 255.
/// </summary>
public enum MatchmakingMode : byte
{
	FillRoom = 0,
	SerialMatching = 1,
	RandomMatching = 2,
}

public enum OnSerializeRigidBody
{
	OnlyVelocity = 0,
	OnlyAngularVelocity = 1,
	All = 2,
}

public enum OnSerializeTransform
{
	OnlyPosition = 0,
	OnlyRotation = 1,
	OnlyScale = 2,
	PositionAndRotation = 3,
	All = 4,
}

public enum PeerState
{
	Uninitialized = 0,
	PeerCreated = 1,
	Connecting = 2,
	Connected = 3,
	Queued = 4,
	Authenticated = 5,
	JoinedLobby = 6,
	DisconnectingFromMasterserver = 7,
	ConnectingToGameserver = 8,
	ConnectedToGameserver = 9,
	Joining = 10,
	Joined = 11,
	Leaving = 12,
	DisconnectingFromGameserver = 13,
	ConnectingToMasterserver = 14,
	ConnectedComingFromGameserver = 15,
	QueuedComingFromGameserver = 16,
	Disconnecting = 17,
	Disconnected = 18,
	ConnectedToMaster = 19,
}

public enum PhotonLogLevel
{
	ErrorsOnly = 0,
	Informational = 1,
	Full = 2,
}

public enum PhotonTargets
{
	All = 0,
	Others = 1,
	MasterClient = 2,
	AllBuffered = 3,
	OthersBuffered = 4,
}

public enum ViewSynchronization
{
	Off = 0,
	ReliableDeltaCompressed = 1,
	Unreliable = 2,
}
