// Namespaces that the scripts name only in `using` directives (nothing in them is used).
namespace Entity.Web { }
namespace Entity.DBModel { }
namespace Entity.Request { }
namespace Entity.Response.Http { }
namespace Games.UnityBall.Config { }
namespace Assets.Scripts.Script.Internet.Proto { }
namespace Assets.Scripts.Script.Crack { }
namespace Assets.Scripts.Script.Model.HttpModel { }
namespace Assets.Scripts.Manager.generated { }
namespace Assets.Scripts.Game.Event { }
namespace Assets.Scripts.Game.Utility { }
namespace Ps { }
