/*
 * Creates and removes the MySQL tables that hold authorization-server configuration in the
 * "identityserver" schema. Up first creates five tables with no foreign keys: API resources, API
 * scopes, clients, identity resources and persisted grants. It then creates seventeen child
 * tables, each tied to one of the first four by a cascading foreign key, and seventeen "_Template"
 * tables with the same shapes and the same parents. It ends with thirty-nine non-unique indexes.
 * Parents must exist before children, so the order cannot be shuffled. Down drops all thirty-nine
 * tables, children first and parents last, and leaves the schema in place.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using IxvoLio.PlatformService.EntityFrameworkCore;

#nullable disable

namespace IxvoLio.PlatformService.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(IdentityServerMigrationDbContext))]
    [Migration("20240321104333_IdentityServer_Initial")]
    public partial class IdentityServer_Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every table, index and foreign key below names this schema, so it has to exist
            // before the first CreateTable runs. Down never removes it, so a rollback leaves the
            // schema behind with no tables in it.
            migrationBuilder.EnsureSchema(
                name: "identityserver");

            // Root table for API resources. Id is a 40-character ascii string with no default, so
            // the application must supply the value on every insert, and the four child and four
            // template tables for API resources copy this exact type. Identifier-like columns are
            // ascii, while DisplayName and Description are utf8mb4 so any Unicode text fits.
            // ExtraProperties uses the MySQL json type, which rejects text that is not valid JSON
            // but accepts NULL. The datetime(6) columns keep microseconds.
            migrationBuilder.CreateTable(
                name: "IdsApiResources",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(40)", nullable: false, comment: "Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Enabled = table.Column<bool>(type: "bit", nullable: false, comment: "是否启用"),
                    Name = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "名称")
                        .Annotation("MySql:CharSet", "ascii"),
                    DisplayName = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true, comment: "显示名称")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    AllowedAccessTokenSigningAlgorithms = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true, comment: "签名算法")
                        .Annotation("MySql:CharSet", "ascii"),
                    ShowInDiscoveryDocument = table.Column<bool>(type: "bit", nullable: false, comment: "是否显示在文档中"),
                    LastAccessed = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后访问时间"),
                    NonEditable = table.Column<bool>(type: "bit", nullable: false, comment: "不可编辑标记"),
                    ExtraProperties = table.Column<string>(type: "json", nullable: true, comment: "扩展属性"),
                    ConcurrencyStamp = table.Column<string>(type: "varchar(40)", maxLength: 40, nullable: true, comment: "并发标记")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人"),
                    LastModificationTime = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后修改时间"),
                    LastModifierId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "最后修改人")
                },
                constraints: table =>
                {
                    // Other tables refer to this key through varchar(40) ascii columns. MySQL
                    // accepts a foreign key on a string column only when its character set and
                    // collation match the referenced key. Changing this column's type, its charset
                    // or the table's ascii_general_ci collation therefore means changing every
                    // ApiResourceId column in step, or the later CreateTable calls fail.
                    table.PrimaryKey("PK_IdsApiResources", x => x.Id);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Root table for API scopes. It has the same base columns as IdsApiResources, adds
            // Required and Emphasize flags, and has no LastAccessed or signing-algorithm column.
            // Every bit flag is non-null with no default in this schema, so each insert must give
            // all of them a value. Name is ascii, so a scope name with characters outside ASCII
            // cannot be stored faithfully, although DisplayName and Description accept full
            // Unicode.
            migrationBuilder.CreateTable(
                name: "IdsApiScopes",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(40)", nullable: false, comment: "Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Enabled = table.Column<bool>(type: "bit", nullable: false, comment: "是否启用"),
                    Name = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "名称")
                        .Annotation("MySql:CharSet", "ascii"),
                    DisplayName = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true, comment: "显示名称")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Required = table.Column<bool>(type: "bit", nullable: false, comment: "是否必须的"),
                    Emphasize = table.Column<bool>(type: "bit", nullable: false, comment: "重要的"),
                    ShowInDiscoveryDocument = table.Column<bool>(type: "bit", nullable: false, comment: "是否显示在文档中"),
                    NonEditable = table.Column<bool>(type: "bit", nullable: false, comment: "不可编辑标记"),
                    ExtraProperties = table.Column<string>(type: "json", nullable: true, comment: "扩展属性"),
                    ConcurrencyStamp = table.Column<string>(type: "varchar(40)", maxLength: 40, nullable: true, comment: "并发标记")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人"),
                    LastModificationTime = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后修改时间"),
                    LastModifierId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "最后修改人")
                },
                constraints: table =>
                {
                    // Scope claims, scope properties and their two template tables reference this
                    // Id through ApiScopeId. Lookups by the human-facing Name instead go through
                    // the separate IX_IdsApiScopes_Name index created near the end of Up.
                    table.PrimaryKey("PK_IdsApiScopes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Root table for clients, one row per client with its flags, URIs and token settings.
            // Id (40 characters) is the key that child rows reference, while ClientId (up to 200
            // characters) is a separate column with its own non-unique index. The lifetime columns
            // are plain ints. ConsentLifetime and UserSsoLifetime are the only nullable ones, so
            // for them NULL is a state distinct from 0. RefreshTokenUsage, RefreshTokenExpiration
            // and AccessTokenType are stored as ints with no range check in the database.
            migrationBuilder.CreateTable(
                name: "IdsClients",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(40)", nullable: false, comment: "Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Enabled = table.Column<bool>(type: "bit", nullable: false, comment: "是否启用"),
                    ClientId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "客户端标识")
                        .Annotation("MySql:CharSet", "ascii"),
                    ProtocolType = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "协议类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    RequireClientSecret = table.Column<bool>(type: "bit", nullable: false, comment: "是否需要客户端密钥"),
                    ClientName = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true, comment: "客户端名称")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: true, comment: "客户端地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    LogoUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: true, comment: "Logo地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    RequireConsent = table.Column<bool>(type: "bit", nullable: false, comment: "是否需要权限认可"),
                    AllowRememberConsent = table.Column<bool>(type: "bit", nullable: false, comment: "是否允许记住认可"),
                    AlwaysIncludeUserClaimsInIdToken = table.Column<bool>(type: "bit", nullable: false, comment: "总是包含用户信息在标识令牌"),
                    RequirePkce = table.Column<bool>(type: "bit", nullable: false, comment: "需要PKCE验证"),
                    AllowPlainTextPkce = table.Column<bool>(type: "bit", nullable: false, comment: "允许普通PKCE验证"),
                    AllowAccessTokensViaBrowser = table.Column<bool>(type: "bit", nullable: false, comment: "允许浏览器获取访问令牌"),
                    FrontChannelLogoutUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: true, comment: "前端渠道退出地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    FrontChannelLogoutSessionRequired = table.Column<bool>(type: "bit", nullable: false, comment: "需要前端渠道会话退出"),
                    BackChannelLogoutUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: true, comment: "后端渠道退出地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    BackChannelLogoutSessionRequired = table.Column<bool>(type: "bit", nullable: false, comment: "需要后端渠道会话退出"),
                    AllowOfflineAccess = table.Column<bool>(type: "bit", nullable: false, comment: "允许脱机访问"),
                    IdentityTokenLifetime = table.Column<int>(type: "int", nullable: false, comment: "标识令牌过期时间（秒）"),
                    AccessTokenLifetime = table.Column<int>(type: "int", nullable: false, comment: "访问令牌过期时间（秒）"),
                    AuthorizationCodeLifetime = table.Column<int>(type: "int", nullable: false, comment: "授权码过期时间（秒）"),
                    ConsentLifetime = table.Column<int>(type: "int", nullable: true, comment: "权限认可过期时间（秒）"),
                    AbsoluteRefreshTokenLifetime = table.Column<int>(type: "int", nullable: false, comment: "绝对刷新令牌过期时间（秒）"),
                    SlidingRefreshTokenLifetime = table.Column<int>(type: "int", nullable: false, comment: "峰值刷新令牌过期时间（秒）"),
                    RefreshTokenUsage = table.Column<int>(type: "int", nullable: false, comment: "刷新令牌处理方式"),
                    UpdateAccessTokenClaimsOnRefresh = table.Column<bool>(type: "bit", nullable: false, comment: "刷新令牌时更新访问令牌声明"),
                    RefreshTokenExpiration = table.Column<int>(type: "int", nullable: false, comment: "刷新令牌过期策略"),
                    AccessTokenType = table.Column<int>(type: "int", nullable: false, comment: "访问令牌类型"),
                    EnableLocalLogin = table.Column<bool>(type: "bit", nullable: false, comment: "允许本地登录"),
                    IncludeJwtId = table.Column<bool>(type: "bit", nullable: false, comment: "允许JwtId"),
                    AlwaysSendClientClaims = table.Column<bool>(type: "bit", nullable: false, comment: "总是发送客户端声明"),
                    ClientClaimsPrefix = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true, comment: "客户端声明前缀")
                        .Annotation("MySql:CharSet", "ascii"),
                    PairWiseSubjectSalt = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true, comment: "成对subject")
                        .Annotation("MySql:CharSet", "ascii"),
                    LastAccessed = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后访问时间"),
                    UserSsoLifetime = table.Column<int>(type: "int", nullable: true, comment: "用户SSO生命周期"),
                    UserCodeType = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true, comment: "用户代码类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    DeviceCodeLifetime = table.Column<int>(type: "int", nullable: false, comment: "设备代码生命周期"),
                    NonEditable = table.Column<bool>(type: "bit", nullable: false, comment: "不可编辑标记"),
                    ExtraProperties = table.Column<string>(type: "json", nullable: true, comment: "扩展属性"),
                    ConcurrencyStamp = table.Column<string>(type: "varchar(40)", maxLength: 40, nullable: true, comment: "并发标记")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人"),
                    LastModificationTime = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后修改时间"),
                    LastModifierId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "最后修改人")
                },
                constraints: table =>
                {
                    // The key is Id, not ClientId. All eighteen client child and template tables
                    // reference Id. IdsPersistedGrants has a varchar(200) ClientId column with no
                    // foreign key to this table, so deleting a client row cascades into the
                    // eighteen tables but leaves IdsPersistedGrants untouched.
                    table.PrimaryKey("PK_IdsClients", x => x.Id);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Root table for identity resources. Column for column it matches IdsApiScopes:
            // Required and Emphasize flags, an ascii Name, Unicode DisplayName and Description,
            // json ExtraProperties and the same audit and concurrency columns. The two tables stay
            // separate, and each has its own claim and property children and its own Name index.
            migrationBuilder.CreateTable(
                name: "IdsIdentityResources",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(40)", nullable: false, comment: "Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Enabled = table.Column<bool>(type: "bit", nullable: false, comment: "是否启用"),
                    Name = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "名称")
                        .Annotation("MySql:CharSet", "ascii"),
                    DisplayName = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: true, comment: "显示名称")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Required = table.Column<bool>(type: "bit", nullable: false, comment: "是否必须的"),
                    Emphasize = table.Column<bool>(type: "bit", nullable: false, comment: "重要的"),
                    ShowInDiscoveryDocument = table.Column<bool>(type: "bit", nullable: false, comment: "是否显示在文档中"),
                    NonEditable = table.Column<bool>(type: "bit", nullable: false, comment: "不可编辑标记"),
                    ExtraProperties = table.Column<string>(type: "json", nullable: true, comment: "扩展属性"),
                    ConcurrencyStamp = table.Column<string>(type: "varchar(40)", maxLength: 40, nullable: true, comment: "并发标记")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人"),
                    LastModificationTime = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后修改时间"),
                    LastModifierId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "最后修改人")
                },
                constraints: table =>
                {
                    // IdentityResourceId in the two child tables and their two templates
                    // references this key with the same varchar(40) ascii type. A row there cannot
                    // be inserted until the matching identity resource exists.
                    table.PrimaryKey("PK_IdsIdentityResources", x => x.Id);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Stand-alone table with no foreign keys in either direction, so its place among the
            // root tables here, and among the child tables in Down, has no effect on ordering.
            // Unlike the configuration tables it has no Id, ConcurrencyStamp or ExtraProperties.
            // Data is LONGTEXT utf8mb4, so its size is not capped by a varchar length. Description
            // is non-null and limited to 200 utf8mb4 characters. SubjectId, SessionId, ClientId
            // and Expiration are required, and ConsumedTime may stay NULL.
            migrationBuilder.CreateTable(
                name: "IdsPersistedGrants",
                schema: "identityserver",
                columns: table => new
                {
                    Key = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false, comment: "类别")
                        .Annotation("MySql:CharSet", "ascii"),
                    SubjectId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "会话Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    SessionId = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false, comment: "会话Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    ConsumedTime = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "消耗时间"),
                    Data = table.Column<string>(type: "LONGTEXT", nullable: false, comment: "数据")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientId = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "客户端标识")
                        .Annotation("MySql:CharSet", "ascii"),
                    Description = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "过期时间"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人"),
                    LastModificationTime = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "最后修改时间"),
                    LastModifierId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "最后修改人")
                },
                constraints: table =>
                {
                    // Rows are identified by the 200-character ascii Key string itself, so
                    // inserting a second row with an equal Key fails. Under the table's
                    // case-insensitive collation, keys such as "abc" and "ABC" count as equal and
                    // collide.
                    table.PrimaryKey("PK_IdsPersistedGrants", x => x.Key);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // First child table. Its own Id is a Guid stored in char(36), the 36-character text
            // form with hyphens, while ApiResourceId repeats the parent's varchar(40) ascii type.
            // Child rows here and in every later child table keep only CreationTime and CreatorId,
            // with no modification or concurrency columns. Type holds up to 200 ascii characters.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceClaims",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    // Each child row gets its own Guid key. The database therefore does not stop
                    // the same (ApiResourceId, Type) pair from appearing twice, and the composite
                    // index created later on those columns is not unique either.
                    table.PrimaryKey("PK_IdsApiResourceClaims", x => x.Id);
                    // Deleting an IdsApiResources row makes MySQL delete its claim rows in the
                    // same statement, without any application step. An insert whose ApiResourceId
                    // matches no parent row is rejected, so parents must be written before their
                    // claims.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceClaims_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Key/value pairs per API resource. Key (250) and Value (2000) are both ascii and
            // non-null, so a blank value has to be stored as an empty string rather than NULL.
            // Both columns are part of the three-column index built later, which ties their widths
            // and charset to that index's byte budget.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceProperties",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceProperties", x => x.Id);
                    // Same cascading link as the claim table: removing the parent API resource
                    // removes all of its property rows, and a property cannot be inserted for an
                    // Id that is not yet in IdsApiResources.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceProperties_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // One row per scope string attached to an API resource, each up to 200 ascii
            // characters. Scope is plain text, not a foreign key to IdsApiScopes. A row may
            // therefore name a scope that has no IdsApiScopes row, and deleting a scope leaves
            // these entries in place.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceScopes",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    Scope = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "范围")
                        .Annotation("MySql:CharSet", "ascii"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceScopes", x => x.Id);
                    // The column order differs from the other child tables (Scope before
                    // ApiResourceId), but the foreign key and its cascade behave the same way.
                    // Column order in the table does not affect the index, which lists
                    // ApiResourceId first.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceScopes_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Secrets attached to an API resource. Value holds up to 4000 ascii characters and is
            // never part of an index key, because the later index covers only ApiResourceId and
            // Type. Expiration is nullable, so a secret row may carry no expiry at all.
            // Description is the only utf8mb4 column here.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceSecrets",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Value = table.Column<string>(type: "varchar(4000)", maxLength: 4000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "过期时间"),
                    Type = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceSecrets", x => x.Id);
                    // Cascade means a secret row cannot outlive its API resource. Deleting the
                    // resource deletes every secret for it, whatever the Expiration value.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceSecrets_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Claim types per API scope. Same shape as the API resource claim table, but linked to
            // IdsApiScopes through ApiScopeId rather than to the resource table.
            migrationBuilder.CreateTable(
                name: "IdsApiScopeClaims",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiScopeId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口范围Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiScopeClaims", x => x.Id);
                    // Deleting a scope removes its claims. Through the matching cascading keys on
                    // IdsApiScopeProperties and on the two scope template tables, it also removes
                    // every other row that names that scope.
                    table.ForeignKey(
                        name: "FK_IdsApiScopeClaims_IdsApiScopes_ApiScopeId",
                        column: x => x.ApiScopeId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiScopes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Key/value pairs per API scope, with the same widths and ascii charset as the API
            // resource properties. Both tables feed equally sized three-column indexes later on.
            migrationBuilder.CreateTable(
                name: "IdsApiScopeProperties",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiScopeId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口范围Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiScopeProperties", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsApiScopeProperties_IdsApiScopes_ApiScopeId",
                        column: x => x.ApiScopeId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiScopes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Claims for a client. Unlike the resource claim tables it stores a Value of up to 250
            // ascii characters next to Type, and both columns are part of its index.
            migrationBuilder.CreateTable(
                name: "IdsClientClaims",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientClaims", x => x.Id);
                    // Despite its name, ClientId here holds the parent's Id, the 40-character key
                    // of IdsClients, not the value of the IdsClients.ClientId column. Joins from
                    // this table must go to IdsClients.Id.
                    table.ForeignKey(
                        name: "FK_IdsClientClaims_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Allowed origins per client, each up to 150 ascii characters. Comparisons use the
            // table's case-insensitive collation, so origins that differ only in letter case
            // compare as equal in queries against this column.
            migrationBuilder.CreateTable(
                name: "IdsClientCorsOrigins",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Origin = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false, comment: "源地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientCorsOrigins", x => x.Id);
                    // Cascading key to IdsClients. Removing a client removes all of its origin
                    // rows together with the rest of that client's child data.
                    table.ForeignKey(
                        name: "FK_IdsClientCorsOrigins_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Grant type names per client, each up to 250 ascii characters, one row per grant
            // type. Nothing in the schema restricts which strings may appear.
            migrationBuilder.CreateTable(
                name: "IdsClientGrantTypes",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    GrantType = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "授权类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientGrantTypes", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientGrantTypes_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Identity-provider restrictions per client. Each row names one Provider of up to 200
            // ascii characters. Like the other client children, it is linked to IdsClients.Id with
            // cascade delete.
            migrationBuilder.CreateTable(
                name: "IdsClientIdPRestrictions",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(36)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Provider = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "提供者")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientIdPRestrictions", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientIdPRestrictions_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Post-logout redirect addresses per client. Each is up to 2000 ascii characters and
            // required, so an address containing characters outside ASCII must already be in an
            // encoded ASCII form before it is stored.
            migrationBuilder.CreateTable(
                name: "IdsClientPostLogoutRedirectUris",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    PostLogoutRedirectUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "退出登录地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientPostLogoutRedirectUris", x => x.Id);
                    // Deleting the client deletes these addresses. No other table references this
                    // one, so nothing further cascades from it.
                    table.ForeignKey(
                        name: "FK_IdsClientPostLogoutRedirectUris_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Client key/value pairs, with the same 250/2000 ascii widths as the other property
            // tables. Its later index covers only ClientId and Key, not Value.
            migrationBuilder.CreateTable(
                name: "IdsClientProperties",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientProperties", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientProperties_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Redirect addresses per client, one required ascii value of up to 2000 characters per
            // row, structured exactly like the post-logout table.
            migrationBuilder.CreateTable(
                name: "IdsClientRedirectUris",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    RedirectUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "退出登录地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientRedirectUris", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientRedirectUris_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Scope names a client may request, each up to 200 ascii characters. As with the API
            // resource scope table, Scope is free text with no foreign key to IdsApiScopes or
            // IdsIdentityResources.
            migrationBuilder.CreateTable(
                name: "IdsClientScopes",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Scope = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "范围")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientScopes", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientScopes_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Client secrets, with the same layout as the API resource secrets: a 4000-character
            // ascii Value that is never indexed, an optional Expiration, a required Type of up to
            // 250 characters, and a utf8mb4 Description.
            migrationBuilder.CreateTable(
                name: "IdsClientSecrets",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Value = table.Column<string>(type: "varchar(4000)", maxLength: 4000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "过期时间"),
                    Type = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientSecrets", x => x.Id);
                    // Cascade ties secret lifetime to the client row. Deleting a client drops all
                    // its secrets even if some have no Expiration set.
                    table.ForeignKey(
                        name: "FK_IdsClientSecrets_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Claim types per identity resource, shaped like the API scope claim table but linked
            // to IdsIdentityResources through IdentityResourceId.
            migrationBuilder.CreateTable(
                name: "IdsIdentityResourceClaims",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    IdentityResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "身份资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsIdentityResourceClaims", x => x.Id);
                    // The constraint name is cut short and ends with "~" to stay within MySQL's
                    // 64-character identifier limit. Anything that later drops or renames this key
                    // must use the name exactly as written here.
                    table.ForeignKey(
                        name: "FK_IdsIdentityResourceClaims_IdsIdentityResources_IdentityResou~",
                        column: x => x.IdentityResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsIdentityResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Key/value pairs per identity resource, with the same ascii widths as the API
            // resource and API scope property tables.
            migrationBuilder.CreateTable(
                name: "IdsIdentityResourceProperties",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    IdentityResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "身份资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsIdentityResourceProperties", x => x.Id);
                    // Also a shortened name ending in "~". The cascade works the same way:
                    // deleting an identity resource removes its property rows along with its claim
                    // rows.
                    table.ForeignKey(
                        name: "FK_IdsIdentityResourceProperties_IdsIdentityResources_Identity~",
                        column: x => x.IdentityResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsIdentityResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // The "_Template" tables start here. Each mirrors one table above column for column,
            // but its foreign key points at the same live root table, not at a separate template
            // root. A template row is therefore tied to an existing resource, scope or client and
            // is removed by cascade together with it.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceClaims_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceClaims_Template", x => x.Id);
                    // Because this key references IdsApiResources, deleting one API resource now
                    // removes rows from both IdsApiResourceClaims and this template table at once.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceClaims_Template_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsApiResourceProperties, with the same 250/2000 ascii Key
            // and Value columns. Its three-column index later has the same byte budget as the live
            // one.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceProperties_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceProperties_Template", x => x.Id);
                    // Shortened constraint name ending in "~", kept within the 64-character limit.
                    // Any later migration must refer to it by this exact text.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceProperties_Template_IdsApiResources_ApiResour~",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsApiResourceScopes. It keeps the same column order, with
            // Scope before ApiResourceId, and Scope again is free text with no foreign key to
            // IdsApiScopes.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceScopes_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    Scope = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "范围")
                        .Annotation("MySql:CharSet", "ascii"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceScopes_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsApiResourceScopes_Template_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsApiResourceSecrets. The 4000-character Value and the
            // nullable Expiration behave the same way here, and Value again stays out of every
            // index.
            migrationBuilder.CreateTable(
                name: "IdsApiResourceSecrets_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Value = table.Column<string>(type: "varchar(4000)", maxLength: 4000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "过期时间"),
                    Type = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiResourceSecrets_Template", x => x.Id);
                    // Cascade from IdsApiResources: template secrets disappear with their API
                    // resource just as live secrets do.
                    table.ForeignKey(
                        name: "FK_IdsApiResourceSecrets_Template_IdsApiResources_ApiResourceId",
                        column: x => x.ApiResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsApiScopeClaims, linked by ApiScopeId to the live
            // IdsApiScopes table.
            migrationBuilder.CreateTable(
                name: "IdsApiScopeClaims_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiScopeId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口范围Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiScopeClaims_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsApiScopeClaims_Template_IdsApiScopes_ApiScopeId",
                        column: x => x.ApiScopeId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiScopes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsApiScopeProperties. Together with the claim template
            // above, it completes the four tables that cascade from each IdsApiScopes row.
            migrationBuilder.CreateTable(
                name: "IdsApiScopeProperties_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ApiScopeId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "接口范围Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsApiScopeProperties_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsApiScopeProperties_Template_IdsApiScopes_ApiScopeId",
                        column: x => x.ApiScopeId,
                        principalSchema: "identityserver",
                        principalTable: "IdsApiScopes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientClaims, keeping the Value column of up to 250
            // characters alongside Type.
            migrationBuilder.CreateTable(
                name: "IdsClientClaims_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientClaims_Template", x => x.Id);
                    // ClientId here is again the parent's 40-character Id, so template client rows
                    // attach to a live client, not to a separate template client.
                    table.ForeignKey(
                        name: "FK_IdsClientClaims_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientCorsOrigins, with 150-character ascii origins
            // compared without regard to letter case.
            migrationBuilder.CreateTable(
                name: "IdsClientCorsOrigins_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Origin = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false, comment: "源地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientCorsOrigins_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientCorsOrigins_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientGrantTypes, one grant type string of up to 250
            // ascii characters per row.
            migrationBuilder.CreateTable(
                name: "IdsClientGrantTypes_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    GrantType = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "授权类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientGrantTypes_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientGrantTypes_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientIdPRestrictions, with the same ClientId column
            // definition and Provider width as the live table.
            migrationBuilder.CreateTable(
                name: "IdsClientIdPRestrictions_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(36)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Provider = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "提供者")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientIdPRestrictions_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientIdPRestrictions_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientPostLogoutRedirectUris, with required ascii
            // addresses of up to 2000 characters.
            migrationBuilder.CreateTable(
                name: "IdsClientPostLogoutRedirectUris_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    PostLogoutRedirectUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "退出登录地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientPostLogoutRedirectUris_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientPostLogoutRedirectUris_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientProperties. Its index later also leaves Value out.
            migrationBuilder.CreateTable(
                name: "IdsClientProperties_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientProperties_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientProperties_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientRedirectUris, with the same 2000-character ascii
            // address column.
            migrationBuilder.CreateTable(
                name: "IdsClientRedirectUris_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    RedirectUri = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "退出登录地址")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientRedirectUris_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientRedirectUris_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientScopes, holding free-text scope names of up to 200
            // characters.
            migrationBuilder.CreateTable(
                name: "IdsClientScopes_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Scope = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "范围")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientScopes_Template", x => x.Id);
                    table.ForeignKey(
                        name: "FK_IdsClientScopes_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsClientSecrets. After this table, nine template tables
            // cascade from each IdsClients row, matching the nine live client children.
            migrationBuilder.CreateTable(
                name: "IdsClientSecrets_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    ClientId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "客户端Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Description = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true, comment: "描述")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Value = table.Column<string>(type: "varchar(4000)", maxLength: 4000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    Expiration = table.Column<DateTime>(type: "datetime(6)", nullable: true, comment: "过期时间"),
                    Type = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsClientSecrets_Template", x => x.Id);
                    // With this key in place, deleting one IdsClients row removes its rows from
                    // eighteen tables: nine live child tables and nine templates.
                    table.ForeignKey(
                        name: "FK_IdsClientSecrets_Template_IdsClients_ClientId",
                        column: x => x.ClientId,
                        principalSchema: "identityserver",
                        principalTable: "IdsClients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Template counterpart of IdsIdentityResourceClaims, linked to the live
            // IdsIdentityResources table.
            migrationBuilder.CreateTable(
                name: "IdsIdentityResourceClaims_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    IdentityResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "身份资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Type = table.Column<string>(type: "varchar(200)", maxLength: 200, nullable: false, comment: "类型")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsIdentityResourceClaims_Template", x => x.Id);
                    // Shortened constraint name ending in "~". Later migrations must use it
                    // exactly as written.
                    table.ForeignKey(
                        name: "FK_IdsIdentityResourceClaims_Template_IdsIdentityResources_Ide~",
                        column: x => x.IdentityResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsIdentityResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Last template table, the counterpart of IdsIdentityResourceProperties. All
            // thirty-nine tables exist once it is created, so the index section can follow.
            migrationBuilder.CreateTable(
                name: "IdsIdentityResourceProperties_Template",
                schema: "identityserver",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "char(36)", nullable: false, comment: "Id"),
                    IdentityResourceId = table.Column<string>(type: "varchar(40)", nullable: false, comment: "身份资源Id")
                        .Annotation("MySql:CharSet", "ascii"),
                    Key = table.Column<string>(type: "varchar(250)", maxLength: 250, nullable: false, comment: "键")
                        .Annotation("MySql:CharSet", "ascii"),
                    Value = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: false, comment: "值")
                        .Annotation("MySql:CharSet", "ascii"),
                    CreationTime = table.Column<DateTime>(type: "datetime(6)", nullable: false, comment: "创建时间"),
                    CreatorId = table.Column<Guid>(type: "char(36)", nullable: true, comment: "创建人")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IdsIdentityResourceProperties_Template", x => x.Id);
                    // Shortened constraint name ending in "~". This is the last foreign key
                    // created, and it cascades from IdsIdentityResources like its live
                    // counterpart.
                    table.ForeignKey(
                        name: "FK_IdsIdentityResourceProperties_Template_IdsIdentityResources~",
                        column: x => x.IdentityResourceId,
                        principalSchema: "identityserver",
                        principalTable: "IdsIdentityResources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "ascii")
                .Annotation("MySql:CharSet:Collation", "ascii_general_ci");

            // Indexes come after all tables because each names an existing table and its columns.
            // This one leads with ApiResourceId, so it also serves finding all claims of one
            // resource and the cascade delete from IdsApiResources. It is not unique, so repeated
            // (ApiResourceId, Type) pairs are accepted. Its character data is 40 + 200 = 240 bytes
            // at one byte per ascii character.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceClaims_ApiResourceId_Type",
                schema: "identityserver",
                table: "IdsApiResourceClaims",
                columns: new[] { "ApiResourceId", "Type" });

            // Three-column key with about 40 + 250 + 2000 = 2290 bytes of ascii data, below
            // InnoDB's 3072-byte index key limit. The same columns in utf8mb4 would reserve four
            // bytes per character, 9160 bytes, and creating this index would fail. Key and Value
            // therefore cannot be widened or switched to a multi-byte charset while this index
            // keeps all three columns.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceProperties_ApiResourceId_Key_Value",
                schema: "identityserver",
                table: "IdsApiResourceProperties",
                columns: new[] { "ApiResourceId", "Key", "Value" });

            // Leads with ApiResourceId, then Scope: 40 + 200 = 240 bytes. It answers "which scopes
            // does this resource list" without a scan, but a search by Scope alone cannot use it
            // because Scope is not the leading column.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceScopes_ApiResourceId_Scope",
                schema: "identityserver",
                table: "IdsApiResourceScopes",
                columns: new[] { "ApiResourceId", "Scope" });

            // Covers only ApiResourceId and Type, so the 4000-character Value column never enters
            // an index key. Adding Value would push the ascii key alone past 4000 bytes, over the
            // 3072-byte limit.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceSecrets_ApiResourceId_Type",
                schema: "identityserver",
                table: "IdsApiResourceSecrets",
                columns: new[] { "ApiResourceId", "Type" });

            // Same 240-byte layout as the resource claim index, led by ApiScopeId, so claims for
            // one scope are found by an index range.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiScopeClaims_ApiScopeId_Type",
                schema: "identityserver",
                table: "IdsApiScopeClaims",
                columns: new[] { "ApiScopeId", "Type" });

            // Same widths and the same roughly 2290-byte ascii budget as the API resource property
            // index. The charset limits described there apply here too.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiScopeProperties_ApiScopeId_Key_Value",
                schema: "identityserver",
                table: "IdsApiScopeProperties",
                columns: new[] { "ApiScopeId", "Key", "Value" });

            // Single-column, non-unique index on Name. Two scopes with the same name can both be
            // stored, and under ascii_general_ci a lookup for "Read" also matches "read".
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiScopes_Name",
                schema: "identityserver",
                table: "IdsApiScopes",
                column: "Name");

            // Three columns, 40 + 200 + 250 = 490 bytes of ascii data. Led by ClientId, it serves
            // both per-client listing and lookups of a specific (Type, Value) claim within one
            // client.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientClaims_ClientId_Type_Value",
                schema: "identityserver",
                table: "IdsClientClaims",
                columns: new[] { "ClientId", "Type", "Value" });

            // 40 + 150 = 190 bytes. Because of the case-insensitive collation, a per-client lookup
            // for an origin finds stored rows that differ from it only in letter case.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientCorsOrigins_ClientId_Origin",
                schema: "identityserver",
                table: "IdsClientCorsOrigins",
                columns: new[] { "ClientId", "Origin" });

            // 40 + 250 = 290 bytes. Non-unique, so the same grant type may be listed twice for one
            // client without the database objecting.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientGrantTypes_ClientId_GrantType",
                schema: "identityserver",
                table: "IdsClientGrantTypes",
                columns: new[] { "ClientId", "GrantType" });

            // Indexes ClientId with Provider. It also serves the cascade from IdsClients, since
            // ClientId is its leading column.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientIdPRestrictions_ClientId_Provider",
                schema: "identityserver",
                table: "IdsClientIdPRestrictions",
                columns: new[] { "ClientId", "Provider" });

            // The index name is shortened with "~" to fit the 64-character limit. Its key is 40 +
            // 2000 = 2040 bytes of ascii data. In utf8mb4 it would be 8160 bytes and over the
            // 3072-byte limit, so PostLogoutRedirectUri has to stay ascii while it is indexed.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientPostLogoutRedirectUris_ClientId_PostLogoutRedirectU~",
                schema: "identityserver",
                table: "IdsClientPostLogoutRedirectUris",
                columns: new[] { "ClientId", "PostLogoutRedirectUri" });

            // Only ClientId and Key, unlike the resource and scope property indexes, which add
            // Value. A search by Value within one client narrows by ClientId and Key through the
            // index, then checks Value on the matching rows.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientProperties_ClientId_Key",
                schema: "identityserver",
                table: "IdsClientProperties",
                columns: new[] { "ClientId", "Key" });

            // Same 2040-byte ascii key as the post-logout index, with the same charset restriction
            // on RedirectUri.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientRedirectUris_ClientId_RedirectUri",
                schema: "identityserver",
                table: "IdsClientRedirectUris",
                columns: new[] { "ClientId", "RedirectUri" });

            // 40 + 200 = 240 bytes, led by ClientId. Finding every client that lists a given scope
            // cannot use this index, because Scope is second.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientScopes_ClientId_Scope",
                schema: "identityserver",
                table: "IdsClientScopes",
                columns: new[] { "ClientId", "Scope" });

            // ClientId and Type only. As with the resource secret index, the 4000-character Value
            // column is not indexed.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientSecrets_ClientId_Type",
                schema: "identityserver",
                table: "IdsClientSecrets",
                columns: new[] { "ClientId", "Type" });

            // Non-unique index on the 200-character ClientId column. The database accepts two
            // clients with equal ClientId values, and because the collation ignores case it also
            // treats "App" and "app" as the same value in lookups.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClients_ClientId",
                schema: "identityserver",
                table: "IdsClients",
                column: "ClientId");

            // 240-byte index led by IdentityResourceId, the identity-resource counterpart of the
            // scope claim index.
            migrationBuilder.CreateIndex(
                name: "IX_IdsIdentityResourceClaims_IdentityResourceId_Type",
                schema: "identityserver",
                table: "IdsIdentityResourceClaims",
                columns: new[] { "IdentityResourceId", "Type" });

            // Three-column index with the same roughly 2290-byte ascii budget as the other
            // property indexes that include Value.
            migrationBuilder.CreateIndex(
                name: "IX_IdsIdentityResourceProperties_IdentityResourceId_Key_Value",
                schema: "identityserver",
                table: "IdsIdentityResourceProperties",
                columns: new[] { "IdentityResourceId", "Key", "Value" });

            // Non-unique, case-insensitive index on Name. It is kept separate from the API scope
            // name index, so the same name may exist in both tables.
            migrationBuilder.CreateIndex(
                name: "IX_IdsIdentityResources_Name",
                schema: "identityserver",
                table: "IdsIdentityResources",
                column: "Name");

            // First of two indexes on IdsPersistedGrants, both led by SubjectId: 200 + 200 + 50 =
            // 450 bytes. It covers lookups by subject, by subject and ClientId, or by all three
            // columns. A search by ClientId alone cannot use it.
            migrationBuilder.CreateIndex(
                name: "IX_IdsPersistedGrants_SubjectId_ClientId_Type",
                schema: "identityserver",
                table: "IdsPersistedGrants",
                columns: new[] { "SubjectId", "ClientId", "Type" });

            // 200 + 100 + 50 = 350 bytes, led by SubjectId again. A search by SessionId without a
            // SubjectId cannot use either index on this table, and nothing indexes Expiration.
            migrationBuilder.CreateIndex(
                name: "IX_IdsPersistedGrants_SubjectId_SessionId_Type",
                schema: "identityserver",
                table: "IdsPersistedGrants",
                columns: new[] { "SubjectId", "SessionId", "Type" });

            // Template indexes start here. Each repeats the column list of its live counterpart
            // above on the matching "_Template" table, so template rows are found by the same
            // column combinations.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceClaims_Template_ApiResourceId_Type",
                schema: "identityserver",
                table: "IdsApiResourceClaims_Template",
                columns: new[] { "ApiResourceId", "Type" });

            // Same three columns and the same roughly 2290-byte ascii budget as the live API
            // resource property index.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceProperties_Template_ApiResourceId_Key_Value",
                schema: "identityserver",
                table: "IdsApiResourceProperties_Template",
                columns: new[] { "ApiResourceId", "Key", "Value" });

            // Led by ApiResourceId and then Scope, as on the live scope table.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceScopes_Template_ApiResourceId_Scope",
                schema: "identityserver",
                table: "IdsApiResourceScopes_Template",
                columns: new[] { "ApiResourceId", "Scope" });

            // ApiResourceId and Type only, so the 4000-character template secret Value stays out
            // of the index.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiResourceSecrets_Template_ApiResourceId_Type",
                schema: "identityserver",
                table: "IdsApiResourceSecrets_Template",
                columns: new[] { "ApiResourceId", "Type" });

            // Scope claim template index, led by ApiScopeId.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiScopeClaims_Template_ApiScopeId_Type",
                schema: "identityserver",
                table: "IdsApiScopeClaims_Template",
                columns: new[] { "ApiScopeId", "Type" });

            // Scope property template index with Key and Value included, sized like its live
            // counterpart.
            migrationBuilder.CreateIndex(
                name: "IX_IdsApiScopeProperties_Template_ApiScopeId_Key_Value",
                schema: "identityserver",
                table: "IdsApiScopeProperties_Template",
                columns: new[] { "ApiScopeId", "Key", "Value" });

            // Client claim template index, keeping Value as the third column, 490 bytes of ascii
            // data.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientClaims_Template_ClientId_Type_Value",
                schema: "identityserver",
                table: "IdsClientClaims_Template",
                columns: new[] { "ClientId", "Type", "Value" });

            // Client origin template index, compared without regard to letter case.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientCorsOrigins_Template_ClientId_Origin",
                schema: "identityserver",
                table: "IdsClientCorsOrigins_Template",
                columns: new[] { "ClientId", "Origin" });

            // Client grant type template index, 290 bytes, not unique.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientGrantTypes_Template_ClientId_GrantType",
                schema: "identityserver",
                table: "IdsClientGrantTypes_Template",
                columns: new[] { "ClientId", "GrantType" });

            // Client identity-provider restriction template index, led by ClientId.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientIdPRestrictions_Template_ClientId_Provider",
                schema: "identityserver",
                table: "IdsClientIdPRestrictions_Template",
                columns: new[] { "ClientId", "Provider" });

            // Another name shortened with "~". The key is the same 2040-byte ascii pair as the
            // live post-logout index.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientPostLogoutRedirectUris_Template_ClientId_PostLogout~",
                schema: "identityserver",
                table: "IdsClientPostLogoutRedirectUris_Template",
                columns: new[] { "ClientId", "PostLogoutRedirectUri" });

            // Client property template index, again without Value.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientProperties_Template_ClientId_Key",
                schema: "identityserver",
                table: "IdsClientProperties_Template",
                columns: new[] { "ClientId", "Key" });

            // Redirect-address template index, the same 2040-byte layout as its live counterpart.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientRedirectUris_Template_ClientId_RedirectUri",
                schema: "identityserver",
                table: "IdsClientRedirectUris_Template",
                columns: new[] { "ClientId", "RedirectUri" });

            // Client scope template index, led by ClientId.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientScopes_Template_ClientId_Scope",
                schema: "identityserver",
                table: "IdsClientScopes_Template",
                columns: new[] { "ClientId", "Scope" });

            // Client secret template index on ClientId and Type.
            migrationBuilder.CreateIndex(
                name: "IX_IdsClientSecrets_Template_ClientId_Type",
                schema: "identityserver",
                table: "IdsClientSecrets_Template",
                columns: new[] { "ClientId", "Type" });

            // Identity resource claim template index, led by IdentityResourceId.
            migrationBuilder.CreateIndex(
                name: "IX_IdsIdentityResourceClaims_Template_IdentityResourceId_Type",
                schema: "identityserver",
                table: "IdsIdentityResourceClaims_Template",
                columns: new[] { "IdentityResourceId", "Type" });

            // Final index, with its name shortened by "~". Up ends here, with thirty-nine tables
            // and thirty-nine secondary indexes in the schema.
            migrationBuilder.CreateIndex(
                name: "IX_IdsIdentityResourceProperties_Template_IdentityResourceId_Ke~",
                schema: "identityserver",
                table: "IdsIdentityResourceProperties_Template",
                columns: new[] { "IdentityResourceId", "Key", "Value" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Child tables go first. Each holds a foreign key to a root table, and MySQL refuses
            // to drop a table that another table's foreign key still references. Dropping a table
            // also removes its indexes and its own foreign keys, so Down needs no DropIndex or
            // DropForeignKey calls. All rows in these tables are lost.
            migrationBuilder.DropTable(
                name: "IdsApiResourceClaims",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiResourceProperties",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiResourceScopes",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiResourceSecrets",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiScopeClaims",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiScopeProperties",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientClaims",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientCorsOrigins",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientGrantTypes",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientIdPRestrictions",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientPostLogoutRedirectUris",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientProperties",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientRedirectUris",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientScopes",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientSecrets",
                schema: "identityserver");

            // Identity resource children are dropped here, well before IdsIdentityResources, so no
            // foreign key points at that root when it is dropped later.
            migrationBuilder.DropTable(
                name: "IdsIdentityResourceClaims",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsIdentityResourceProperties",
                schema: "identityserver");

            // IdsPersistedGrants has no foreign keys in or out, so its position in this sequence
            // does not matter. Its stored data is discarded with the table.
            migrationBuilder.DropTable(
                name: "IdsPersistedGrants",
                schema: "identityserver");

            // Template tables are dropped next. They reference the same four roots as the live
            // children, so they also must be gone before any root is dropped.
            migrationBuilder.DropTable(
                name: "IdsApiResourceClaims_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiResourceProperties_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiResourceScopes_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiResourceSecrets_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiScopeClaims_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsApiScopeProperties_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientClaims_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientCorsOrigins_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientGrantTypes_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientIdPRestrictions_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientPostLogoutRedirectUris_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientProperties_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientRedirectUris_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientScopes_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClientSecrets_Template",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsIdentityResourceClaims_Template",
                schema: "identityserver");

            // Last template drop. After it, no table in the schema holds a foreign key, so the
            // four roots can be removed in any order.
            migrationBuilder.DropTable(
                name: "IdsIdentityResourceProperties_Template",
                schema: "identityserver");

            // Root tables come last: IdsApiScopes, IdsClients, IdsIdentityResources and then
            // IdsApiResources. Dropping a root earlier would fail while any child or template
            // table still referenced it.
            migrationBuilder.DropTable(
                name: "IdsApiScopes",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsClients",
                schema: "identityserver");

            migrationBuilder.DropTable(
                name: "IdsIdentityResources",
                schema: "identityserver");

            // Last statement of Down. The schema is left in place but holds none of the
            // thirty-nine tables created by Up.
            migrationBuilder.DropTable(
                name: "IdsApiResources",
                schema: "identityserver");
        }
    }
}
