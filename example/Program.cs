// Starts the game as its engine would: the main menu, its tutorial's Done and Play, then 20 s of
// play with the keyboard steering left, then right, and the pedal held for a while.
using System;
using UnityEngine;

const float frameTime = 0.02f;
Scenes.Register();
Application.LoadLevel("MainMenu");
Runner.Step(frameTime);
Console.WriteLine("Menu: music playing " + GameObject.Find("BGMusic").audio.isPlaying + ", tutorial shown "
	+ (GameObject.Find("TutorialPanel") != null) + ", fuel " + PreferenceManager.getFuelValue() + ", banner " + AdManager.shownBanner);

GameObject.Find("TutorialPanel").SendMessage("onDonePressed");
for (int frame = 0; frame < 20; frame++)
	Runner.Step(frameTime);
Console.WriteLine("Menu: tutorial shown " + (GameObject.Find("TutorialPanel") != null) + "; Play pressed");
GameObject.Find("MainMenu").SendMessage("ButtonPlayPresssed");

for (int frame = 1; frame <= 1000; frame++)
{
	float seconds = frame * frameTime;
	Input.axes["Horizontal"] = seconds <= 6f ? -1f : seconds <= 14f ? 1f : 0f;
	if (frame == 250)
		GameObject.Find("Road").SendMessage("onPedalPressed");
	if (frame == 750)
		GameObject.Find("Road").SendMessage("onPedalUnPressed");
	Runner.Step(frameTime);
	if (frame % 50 == 0)
	{
		Transform car = GameObject.Find("PlayerCar").transform;
		Console.WriteLine(seconds.ToString("00") + " s: car x " + car.position.x.ToString("0.0") + ", tilt " + car.eulerAngles.z.ToString("0.0")
			+ ", speed " + GameObject.Find("SpeedText").GetComponent<TextMesh>().text + ", enemy cars " + GameObject.FindGameObjectsWithTag("enemy").Length
			+ ", health " + car.GetComponent<GamePlayer>().health + ", score " + Constant.totalScore);
	}
}
