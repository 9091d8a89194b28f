// Stand-in for Volo.Abp.Auditing (not served here).
namespace Volo.Abp.Auditing;

public interface IModificationAuditedObject { }

public interface IMayHaveCreator { }

public interface IHasCreationTime { }
