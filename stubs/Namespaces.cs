// Stand-in for two plug-ins that src/ only names in using lines: the anti-cheat storage and the
// 2D toolkit. An empty namespace does not cross an assembly, so src/Game.csproj compiles this file.
namespace CodeStage.AntiCheat.Storage { }

namespace Mad2D { }
