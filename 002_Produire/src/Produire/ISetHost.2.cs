namespace Produire {
}
