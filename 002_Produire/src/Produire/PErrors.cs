/*
 * Error codes, grouped by hundreds into three ranges.
 */
namespace Produire {
    public enum PErrors {
        指定してください = 104,
        範囲外 = 103,
        指定できません = 110,

        ファイルが見つからない = 201,
        フォルダが見つからない = 202,

        関数設定項目が見つからない = 302,
    }
}
