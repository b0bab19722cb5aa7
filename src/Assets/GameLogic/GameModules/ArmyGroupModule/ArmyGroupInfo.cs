/*
 * Holds one army group's profile and its member and join-request rosters as a plain data record.
 */
using System.Collections.Generic;
using CProto;

namespace Assets.GameLogic.GameModules.ArmyGroupModule
{
	public class ArmyGroupInfo
	{
		public int					ID;
		public int					FlagID;
		public int					ColorID;
		public int					AGRank;
		public int					AGLevel;
		public string				AGName;
		public string				LeaderName;
		public string				Declaration;
		public string				Notice;
		public int					MapCount;
		public int					DadiCount;
		public int					JuLongCount;
		public int					Reputation;
		public List<GangRole>		memberList;
		public List<GangRole>		JoinList;

		/// <summary>
		/// AGRank is not a parameter, so it stays 0 until assigned. The count argument becomes
		/// MapCount.
		/// </summary>
		public ArmyGroupInfo(int id, int flagID, int colorID, int level, string name, 
			string leaderName, string declaration, string notice, int count, 
			int dadiCount, int julongCount, int reputation,
			GangRole[] list1, GangRole[] list2)
		{
			ID				= id;
			FlagID			= flagID;
			ColorID			= colorID;
			AGLevel			= level;
			AGName			= name;
			LeaderName		= leaderName;
			Declaration		= declaration;
			Notice			= notice;
			MapCount		= count;
			DadiCount		= dadiCount;
			JuLongCount		= julongCount;
			Reputation		= reputation;
			// Both arrays are copied into new lists, so later edits to the lists do not write back
			// into the arrays. A null array throws from the List constructor.
			memberList		= new List<GangRole>(list1);
			JoinList		= new List<GangRole>(list2);
		}
	}
}
