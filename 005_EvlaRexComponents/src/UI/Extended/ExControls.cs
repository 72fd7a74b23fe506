// ExControls: the controls library that the views name in a using directive, next to the
// Extended controls they use. Nothing in it is used, so the namespace is declared empty here
// (in EvlaRex.Components, so that EvlaRex.Components and SYVITO both see it).

namespace ExControls { }
