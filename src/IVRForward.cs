
/*
 * One IVR option: a forward type and target DN, keyed by both a byte Number and a string Input,
 * with free-form CustomData.
 */
namespace SOLLAVEX.Configuration;

public interface IVRForward : IOMSnapshot
{
    DN ForwardDN { get; set; }

    IVRForwardType ForwardType { get; set; }

    byte Number { get; set; }

    string Input { get; set; }

    string CustomData { get; set; }
}
