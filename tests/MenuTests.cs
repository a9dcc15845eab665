using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	public MenuTests() { Host.Reset(); }

	[Fact]
	public void LoadingSceneAsksForSceneOneAfterFiveSeconds()
	{
		new GameObject("Loading").AddComponent<loadingscene>();
		Host.Run(4.9f);
		Assert.Null(Host.RequestedScene);
		Host.Run(0.2f);
		Assert.Equal(1, Host.RequestedScene);
	}
}
