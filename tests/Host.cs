// The engine stand-in is static, so the tests run one at a time, each from a clean engine.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
	protected HostTest() { Engine.Reset(); }
	public void Dispose() { Engine.Reset(); }
}
