// Stand-in for the outside library CG.Animation: the sources name its namespace
// (`using CG.Animation;`) and call nothing of it, so the namespace is all it holds.
namespace CG.Animation
{
}
