/*
 * Samples one value after each Engine.Step, namely the camera's vertical move under CameraShake
 * and the light's intensity under FlashLight, and checks the sequences.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EffectsTests : Host
{
	[Fact]
	public void CameraShakeAlternatesDecaysAndRestarts()
	{
		var shake = Add<CameraShake>("Camera");
		var moves = new List<float>();
		for (int i = 0; i < 6; i++)
		{
			if (i == 4) shake.setShake(10.8f);
			float y = shake.transform.position.y;
			Engine.Step();
			moves.Add(shake.transform.position.y - y);
		}
		// The moves alternate in sign and shrink by 0.8 (10.8 to 8.64), and setShake before the
		// fifth step brings them back to 10.8.
		Assert.Equal(new[] { 10.8f, -10.8f, 8.64f, -8.64f, 10.8f, -10.8f }, moves, (a, b) => System.Math.Abs(a - b) < 1e-3f);
	}

	[Fact]
	public void FlashLightFadesToZeroRisesAboveFiveAndFadesAgain()
	{
		Light light = Add<FlashLight>("light").light;
		var seen = new List<float>();
		for (int i = 0; i < 200; i++)
		{
			Engine.Step();
			seen.Add(light.intensity);
		}
		// rise is the first index where intensity goes up, expected at 0.04. bright, the first
		// value above 5, must come later and be followed by a drop.
		int rise = 1, bright = seen.FindIndex(v => v > 5f);
		while (seen[rise] <= seen[rise - 1]) rise++;
		Assert.Equal(0.04f, seen[rise], 3);
		Assert.True(bright > rise);
		Assert.True(seen[bright + 1] < seen[bright]);
	}
}
