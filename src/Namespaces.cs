// Namespaces that some files import with `using` (BattleManager, RoleController,
// SceneCity, SceneCityManager). No type is needed from them, but a using of an unknown namespace
// does not compile, so each is declared here empty.
namespace Maths {}
namespace Common {}
namespace Thread {}
namespace Skill {}
namespace Network {}
namespace NetworkPlatformInterface {}
