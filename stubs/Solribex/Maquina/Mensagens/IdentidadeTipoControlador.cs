// Stand-in for the maker's message library: the identity of a controller type, the screens' input.
namespace Solribex.Maquina.Mensagens.ModuloControlador.TiposControlador.Dados;

public readonly record struct IdentidadeTipoControlador(byte Tipo, byte Versao);
