/*
 * Checks by reflection that public library types keep the member names and marshalling that
 * callers in other .NET languages rely on.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using GarriTor.Decoder;
using Xunit;

namespace GarriTor.Tests
{
    public class ContractTests
    {
        [Fact]
        public void ContractsKeepTheirInteropShape()
        {
            // Other .NET languages see Reader's indexer as Track.
            Assert.NotNull(typeof(Reader.Reader).GetProperty("Track"));

            // Without the attribute, marshal is null and the test fails on the access instead of
            // on the assertion.
            MarshalAsAttribute marshal = typeof(VideoDecoderBase).GetMethod("Init", new System.Type[0]).ReturnParameter.GetCustomAttribute<MarshalAsAttribute>();
            Assert.Equal(UnmanagedType.U1, marshal.Value);
        }
    }
}
