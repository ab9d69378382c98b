// Stand-in for the TouchControlsKit touch-controls package: the test-drive files import its
// namespace and use nothing from it.
namespace TouchControlsKit
{
}
