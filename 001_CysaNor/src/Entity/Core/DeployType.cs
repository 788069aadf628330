/*
 * Serializable deploy modes; None is zero and therefore the default value.
 */
namespace CysaNor.Entity.Core {
    using System;

    [Serializable]
    public enum DeployType {
        None,
        Always,
        OnlyIfNotExists,
        OnlyIfNewerOrNotExists,
        OnlyIfDifferentOrNotExists
    }
}
