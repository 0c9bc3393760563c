// Stand-in for the runtime's control assembly brirevoControl. Nothing in this source calls into
// it: the launchers only embed and load it, so it holds no types.
