// Until part 027's Function Bus model (namespace ZenraRo.FunctionBus) is referenced: declares no type, only lets the
// files that import the namespace without using its types compile. Goes away with the reference to 027.
namespace ZenraRo.FunctionBus
{
}
