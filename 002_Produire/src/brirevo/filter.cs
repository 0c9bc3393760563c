namespace brirevo {
}
