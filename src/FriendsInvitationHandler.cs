using UnityEngine;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// The Facebook friends panel: a line for each friend's name in its TextMesh.
/// </summary>
public class FriendsInvitationHandler : MonoBehaviour {
	
	public void Show(List<Profile> profiles)
	{
		string lines = "";
		
		foreach(Profile profile in profiles)
		{
			lines += profile.name + "\n";
		}
		
		GetComponent<TextMesh>().text = lines;
	}
}
