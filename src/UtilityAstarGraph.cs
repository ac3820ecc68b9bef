using UnityEngine;

namespace Bravetec
{
	/** Determines what is shown when debugging a graph */
	public enum GraphDebugMode {
		/// <summary>
		/// Values come from position, so inserting a member renumbers all later ones.
		/// </summary>
		Areas,
		G,
		H,
		F,
		Penalty,
		Connections,
		Tags
	}

	/** Determines in which thread a graph update is done */
	public enum GraphUpdateThreading {
		UnityThread,
		SeparateThread,
		SeparateAndUnityInit
	}

	/** State of a path when it has been calculated */
	public enum PathCompleteState {
		/// <summary>
		/// NotCalculated is 0, which is what a default-initialised field holds.
		/// </summary>
		NotCalculated,
		Error,
		Complete,
		Partial
	}

	/** How much path information is logged */
	public enum PathLog {
		None,
		Normal,
		Heavy,
		InGame,
		OnlyErrors
	}

	/** Stage a path is in */
	public enum PathState {
		Created,
		PathQueue,
		Processing,
		ReturnQueue,
		Returned
	}

	/// <summary>
	/// Up is 0 and is the default.
	/// </summary>
	public enum RayDirection {
		Up,
		Down,
		Both
	}
}
