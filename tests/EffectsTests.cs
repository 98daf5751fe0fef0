using UnityEngine;
using Xunit;

public class EffectsTests : Host
{
	[Fact]
	public void CameraShakeAlternatesAndDecays()
	{
		var shake = Add<CameraShake>("Camera");
		var moves = new float[4];
		for (int i = 0; i < 4; i++)
		{
			float y = shake.transform.position.y;
			Engine.Step();
			moves[i] = shake.transform.position.y - y;
		}
		Assert.Equal(new[] { 10.8f, -10.8f, 8.64f, -8.64f }, moves, (a, b) => System.Math.Abs(a - b) < 1e-3f);
	}
}
