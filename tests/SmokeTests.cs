using Xunit;
public class SmokeTests { [Fact] public void Runs() { Assert.Equal(1u, TelbeRen.DormeDor.Base.VFMath.Revert(0x400000, 23)); } }
