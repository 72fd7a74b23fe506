// ExControls: the controls library that the views name in a using directive, next to the
// Extended controls they use. Nothing in it is used, so the namespace is declared empty. An empty
// namespace is not seen from another assembly: SYVITO declares it again for its own files.

namespace ExControls { }
