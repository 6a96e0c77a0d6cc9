/*
 * Ties the shared migration routine to WechatDbContext, so running it migrates the Wechat
 * database.
 */
using System;
using IxvoLio.Abp.Wechat.EntityFrameworkCore;

namespace IxvoLio.PlatformService.DbMigrations;

public class WechatDatabaseMigrationChecker(IServiceProvider serviceProvider) : MigrationCheckerBase<WechatDbContext>(serviceProvider);
