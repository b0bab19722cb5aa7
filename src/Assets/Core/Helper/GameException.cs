/*
 * Defines a game-specific exception type derived from ApplicationException, with the usual
 * constructors, including the one that rebuilds it during deserialization.
 */
namespace Assets.Core.Helper
{

[System.Serializable]
public class GameException : System.ApplicationException {
	// Minimal constructor
	public GameException() {	  
	}
	
	// Commonly hit constructor
	public GameException(string message) : base(message) {		
	}
	
	// Handles innerException
	public GameException(string message, System.Exception inner) : base(message, inner) {		
	}
	
	// Supports serialization
	public GameException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {	
	}
}

}
