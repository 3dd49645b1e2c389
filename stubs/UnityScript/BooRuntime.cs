// Stand-in for the Boo language runtime (Boo.Lang.Runtime): the game's files import the namespace
// and call nothing in it.
namespace Boo.Lang.Runtime
{
}
