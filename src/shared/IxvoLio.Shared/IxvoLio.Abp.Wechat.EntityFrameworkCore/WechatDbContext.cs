/*
 * An EF Core context that declares no entity sets. All of its setup comes from the injected
 * options.
 */
using Microsoft.EntityFrameworkCore;

namespace IxvoLio.Abp.Wechat.EntityFrameworkCore;

public class WechatDbContext(DbContextOptions<WechatDbContext> options) : DbContext(options);
