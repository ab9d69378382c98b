/*
 * Maps a state machine state to an ads context and to that context's lowercase string id.
 */
using UnityEngine;
using Common.Managers.States;

namespace Gameplay
{
	public class AdsContext {
			
		public static string ContextTypeToStringId(ContextType contextType)
		{
			return contextType.ToString().ToLower();
		}

		public enum ContextType {
			UNDEFINED,
			GARAGE,
			TITLE
		}
			
		public static ContextType StateToContextType(State state)
		{
			// Compares exact runtime types, so a subclass of GarageState or TitleState maps to
			// UNDEFINED.
			if (state.GetType() == typeof(States.GarageState))
				return ContextType.GARAGE;
			else if (state.GetType() == typeof(States.TitleState))
				return ContextType.TITLE;
			else 
				return ContextType.UNDEFINED;
		}
		
		public static string StateToStringId(State state)
		{
			ContextType contextType = StateToContextType(state);
			return ContextTypeToStringId(contextType);
		}

	}
}
