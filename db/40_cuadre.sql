-- Group D: cash and balances (CE/CCE, ICCT/CICCT, IG/CIG, RBC/CRBC, LCE/LCT, the collector's
-- CVR.../CBPC.../RREC/RALV, REL, LBV, LCL).
-- The station's balance is summed from the rows the other jobs leave: the tickets sold and voided
-- (reg9011, statu_9011 'N' = voided; 'P','O','M','T' = paid), the payments (reg9017), the incomes
-- and expenses (reg9015, grouped by the document type's grupo_0013 in reg0013), and the cash counts
-- (reg9037). A responsible's balance is the sum of its movements (reg9051).

set client_min_messages = warning;

-- ---------------------------------------------------------------------------------------------
-- columns and tables the callers use that 01_tables.sql lacks
-- ---------------------------------------------------------------------------------------------
alter table reg9037 add column if not exists estacion_9037 varchar;
alter table reg9037 add column if not exists sec_tra_9037 varchar;
alter table reg9037 add column if not exists tipo_doc_9037 varchar;
alter table reg9037 add column if not exists responsable_9037 varchar;
alter table reg9037 add column if not exists concepto_9037 varchar;
alter table reg9037 add column if not exists statu_9037 varchar;
alter table reg9037 add column if not exists diferencia_9037 numeric(18,2);
alter table reg9037 add column if not exists ajuste_ingreso_9037 numeric(18,2);
alter table reg9037 add column if not exists ajuste_gasto_9037 numeric(18,2);
alter table reg9037 add column if not exists valor_gano_9037 numeric(18,2);
alter table reg9037 add column if not exists pago_9037 numeric(18,2);
alter table reg9037 add column if not exists deposi_ticket_9037 numeric(18,2);
alter table reg9037 add column if not exists creado_por_9037 varchar;
alter table reg9037 add column if not exists fecha_cre_9037 timestamp;
create unique index if not exists is_reg9037 on reg9037 (compania_9037, estacion_9037, sec_tra_9037, doc_tra_9037);


alter table reg9007e add column if not exists porce_pago_9007e numeric(18,4);
alter table reg9007e add column if not exists imp_comi_venta_9007e numeric(18,4);
alter table reg9007e add column if not exists imp_comi_pago_9007e numeric(18,4);

-- currency breakdown of an income or expense (I9015c)
create table if not exists reg9015c (
    compania_9015c varchar, estacion_9015c varchar, sec_tra_9015c varchar, doc_tra_9015c varchar,
    v1_9015c varchar, v2_9015c varchar, v3_9015c varchar, v4_9015c varchar, v5_9015c varchar, v6_9015c varchar,
    v7_9015c varchar, v8_9015c varchar, v9_9015c varchar, v10_9015c varchar, v11_9015c varchar
);

-- shift changes of a station (ICambioTurno / LCambioTurno)
create table if not exists reg9037t (
    compania_9037t varchar, estacion_9037t varchar, fecha_9037t timestamp, usuario_t_9037t varchar,
    secuencia_9037t varchar, v_en_caja_9037t numeric(18,2), creado_por_9037t varchar, fecha_cre_9037t timestamp
);

-- a customer's balance movements (I9202)
create table if not exists reg9202 (
    compania_9202 varchar, cliente_9202 varchar, sec_tra_9202 varchar, doc_tra_9202 varchar, fecha_9202 timestamp,
    tipo_doc_9202 varchar, tipo_9202 varchar, fijo_9202 varchar, d_o_c_9202 varchar, concepto_9202 varchar,
    valor_deb_9202 numeric(18,2), valor_9202 numeric(18,2), creado_por_9202 varchar, fecha_cre_9202 timestamp
);

-- value blocks of a number-control group (LBloqueValor)
create table if not exists reg9000v (
    compania_9000v varchar, grupo_c_numero_9000v varchar, tipo_jugada_9000v varchar, loteria_9000v varchar,
    num_01_9000v varchar, num_02_9000v varchar, num_03_9000v varchar, num_04_9000v varchar,
    fecha_ini_9000v timestamp, fecha_fin_9000v timestamp, gvalor_max_9000v numeric(18,2), lvalor_max_9000v numeric(18,2)
);

-- The responsible's balance so far (reg_VRBalAct in Lee_Responsable): its debits less its credits.
drop table if exists reg_vrbalact;
create or replace view reg_vrbalact as
    select compania_9051, responsable_9051, sum(coalesce(valor_deb_9051, 0) - coalesce(valor_cre_9051, 0)) as rbalact
    from reg9051
    where coalesce(statu_9051, 'A') <> 'N'
    group by compania_9051, responsable_9051;

-- ---------------------------------------------------------------------------------------------
-- sequences
-- ---------------------------------------------------------------------------------------------
-- LSec_Est_E compania, estacion, secuencia: the station's last number and the document type.
create or replace function lsec_est_e(p_compania varchar, p_estacion varchar, p_secuencia varchar)
returns table (tipo_doc_0005 varchar, numero_9019 integer) language sql stable as $$
    select coalesce(s.tipo_doc_0005, ''), e.numero_9019
    from reg9019 e
    left join reg0005 s on s.compania_0005 = e.compania_9019 and s.secuencia_0005 = e.secuencia_9019
    where e.compania_9019 = p_compania and e.estacion_9019 = p_estacion and e.secuencia_9019 = p_secuencia
$$;

-- ESec_Est compania, estacion, secuencia, numero: the number last used.
create or replace function esec_est(p_compania varchar, p_estacion varchar, p_secuencia varchar, p_numero bigint)
returns integer language plpgsql as $$
declare n integer;
begin
    update reg9019 set numero_9019 = p_numero, fecha_mod_9019 = getdate()
    where compania_9019 = p_compania and estacion_9019 = p_estacion and secuencia_9019 = p_secuencia;
    get diagnostics n = row_count;
    return n;
end $$;

-- LSec_Resp_E compania, responsable, secuencia
create or replace function lsec_resp_e(p_compania varchar, p_responsable varchar, p_secuencia varchar)
returns table (tipo_doc_0005 varchar, numero_9019b integer) language sql stable as $$
    select coalesce(s.tipo_doc_0005, ''), r.numero_9019b
    from reg9019b r
    left join reg0005 s on s.compania_0005 = r.compania_9019b and s.secuencia_0005 = r.secuencia_9019b
    where r.compania_9019b = p_compania and r.responsable_9019b = p_responsable and r.secuencia_9019b = p_secuencia
$$;

-- ESec_Resp compania, responsable, secuencia, numero
create or replace function esec_resp(p_compania varchar, p_responsable varchar, p_secuencia varchar, p_numero bigint)
returns integer language plpgsql as $$
declare n integer;
begin
    update reg9019b set numero_9019b = p_numero
    where compania_9019b = p_compania and responsable_9019b = p_responsable and secuencia_9019b = p_secuencia;
    get diagnostics n = row_count;
    return n;
end $$;

-- LSec_Est_C compania, cliente, secuencia
create or replace function lsec_est_c(p_compania varchar, p_cliente varchar, p_secuencia varchar)
returns table (tipo_doc_0005 varchar, numero_9019a integer) language sql stable as $$
    select coalesce(s.tipo_doc_0005, ''), c.numero_9019a
    from reg9019a c
    left join reg0005 s on s.compania_0005 = c.compania_9019a and s.secuencia_0005 = c.secuencia_9019a
    where c.compania_9019a = p_compania and c.cliente_9019a = p_cliente and c.secuencia_9019a = p_secuencia
$$;

-- ESec_Cli compania, cliente, secuencia, numero
create or replace function esec_cli(p_compania varchar, p_cliente varchar, p_secuencia varchar, p_numero bigint)
returns integer language plpgsql as $$
declare n integer;
begin
    update reg9019a set numero_9019a = p_numero
    where compania_9019a = p_compania and cliente_9019a = p_cliente and secuencia_9019a = p_secuencia;
    get diagnostics n = row_count;
    return n;
end $$;

-- LReg0202_ED compania, usuario: the user with its responsible's name and state.
create or replace function lreg0202_ed(p_compania varchar, p_usuario varchar)
returns table (compania_0202 varchar, usuario_0202 varchar, password_0202 varchar, responsable_0202 varchar,
               activa_auto_0202 varchar, ufecha_0202 timestamp, nombre_9001d varchar, statu_9001d varchar)
language sql stable as $$
    select u.compania_0202, u.usuario_0202, u.password_0202, u.responsable_0202, u.activa_auto_0202, u.ufecha_0202,
           coalesce(r.nombre_9001d, ''), coalesce(r.statu_9001d, '')
    from reg0202 u
    left join reg9001d r on r.compania_9001d = u.compania_0202 and r.responsable_9001d = u.responsable_0202
    where u.compania_0202 = p_compania and u.usuario_0202 = p_usuario
$$;

-- LTipo_Doc compania, tipo_doc: the document type and its group.
create or replace function ltipo_doc(p_compania varchar, p_tipo_doc varchar)
returns setof reg0013 language sql stable as $$
    select * from reg0013 where compania_0013 = p_compania and tipo_doc_0013 = p_tipo_doc
$$;

-- ---------------------------------------------------------------------------------------------
-- incomes and expenses (IG, RBC), the responsible's movements, shift changes, cash counts
-- ---------------------------------------------------------------------------------------------
-- IIngresoGasto compania, estacion, secuencia, documento, fecha, tipo_doc, concepto, 'X', d_o_c, debe, haber,
-- usuario, fecha_cre
create or replace function iingresogasto(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        p_fecha timestamp, p_tipo_doc varchar, p_concepto varchar, p_fijo varchar, p_d_o_c varchar,
        p_debe numeric, p_haber numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language plpgsql as $$
begin
    insert into reg9015 (compania_9015, estacion_9015, sec_tra_9015, doc_tra_9015, fecha_9015, tipo_doc_9015,
                         concepto_9015, fijo_9015, d_o_c_9015, audito_9015, valor_deb_9015, valor_cre_9015,
                         creado_por_9015, fecha_cre_9015)
    values (p_compania, p_estacion, p_sec, p_doc, to_char(p_fecha, 'YYYY/MM/DD HH24:MI:SS'), p_tipo_doc,
            p_concepto, p_fijo, p_d_o_c, '', p_debe, p_haber, p_usuario, p_fecha_cre);
    return 1;
end $$;

-- I9015c compania, estacion, secuencia, documento, and the eleven currency counts
create or replace function i9015c(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        v1 varchar, v2 varchar, v3 varchar, v4 varchar, v5 varchar, v6 varchar, v7 varchar, v8 varchar,
        v9 varchar, v10 varchar, v11 varchar)
returns integer language plpgsql as $$
begin
    insert into reg9015c values (p_compania, p_estacion, p_sec, p_doc, v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11);
    return 1;
end $$;

-- I9051: a movement in the responsible's account, in the column order of reg9051.
create or replace function i9051(p_compania varchar, p_responsable varchar, p_sec varchar, p_doc varchar,
        p_fecha timestamp, p_tipo_doc varchar, p_viene_de varchar, p_serial varchar, p_serial_de varchar,
        p_tipo_concepto varchar, p_concepto varchar, p_conciliado varchar, p_auditado varchar, p_statu varchar,
        p_autorizado varchar, p_rechazado varchar, p_reversado varchar, p_d_o_c varchar, p_tipo_trans varchar,
        p_deb numeric, p_cre numeric, p_usuario varchar, p_fecha_mod timestamp)
returns integer language plpgsql as $$
begin
    insert into reg9051 values (p_compania, p_responsable, p_sec, p_doc, p_fecha, p_tipo_doc, p_viene_de, p_serial,
        p_serial_de, p_tipo_concepto, p_concepto, p_conciliado, p_auditado, p_statu, p_autorizado, p_rechazado,
        p_reversado, p_d_o_c, p_tipo_trans, p_deb, p_cre, p_usuario, p_fecha_mod);
    return 1;
end $$;

-- The station's incomes or expenses of one kind between two moments (LIngresoGasto). The kind is a
-- group of document types (grupo_0013): 'TG'/'OG' expenses (credits) but the early withdrawals (RA),
-- bank deposits (DEP), lottery payouts (PL, HL) and customer top-ups (RE); 'TO' every credit but RA,
-- DEP and RE; 'REA', 'DEP',
-- 'PL', 'HL' the credits of that group; 'DSRE'/'DSR' incomes (debits) but top-ups (RE) and the
-- service sales (PS: LIngresoPagoServ / LIngresoBoleto count them from reg9223); 'IT' the
-- debits of group IT; 'CIGF' the entries themselves (the check of IG).
create or replace function lingresogasto_filas(p_compania varchar, p_estacion varchar, p_fini timestamp,
        p_ffin timestamp)
returns table (sec_tra_9015 varchar, doc_tra_9015 varchar, concepto_9015 varchar, grupo varchar,
               valor_deb_9015 numeric, valor_cre_9015 numeric)
language sql stable as $$
    select g.sec_tra_9015, g.doc_tra_9015, g.concepto_9015, upper(coalesce(t.grupo_0013, '')),
           coalesce(g.valor_deb_9015, 0), coalesce(g.valor_cre_9015, 0)
    from reg9015 g
    left join reg0013 t on t.compania_0013 = g.compania_9015 and t.tipo_doc_0013 = g.tipo_doc_9015
    where g.compania_9015 = p_compania and g.estacion_9015 = p_estacion
      and g.fecha_9015::timestamp between p_fini and p_ffin
$$;

create or replace function lingresogasto(p_compania varchar, p_estacion varchar, p_fini timestamp,
        p_ffin timestamp, p_tipo varchar)
returns table (total numeric, sec_tra_9015 varchar, doc_tra_9015 varchar, concepto_9015 varchar,
               valor_cre_9015 numeric, valor_l08_9011 numeric)
language plpgsql stable as $$
begin
    if upper(p_tipo) = 'CIGF' then
        return query select f.valor_deb_9015 + f.valor_cre_9015, f.sec_tra_9015, f.doc_tra_9015, f.concepto_9015,
                            f.valor_cre_9015, 0::numeric
                     from lingresogasto_filas(p_compania, p_estacion, p_fini, p_ffin) f;
        return;
    end if;
    return query
    select coalesce(sum(case
             when upper(p_tipo) in ('TG', 'OG') and f.grupo not in ('RA', 'DEP', 'PL', 'HL', 'RE') then f.valor_cre_9015
             when upper(p_tipo) = 'TO' and f.grupo not in ('RA', 'DEP', 'RE') then f.valor_cre_9015
             when upper(p_tipo) = 'REA' and f.grupo = 'RA' then f.valor_cre_9015
             when upper(p_tipo) in ('DEP', 'PL', 'HL') and f.grupo = upper(p_tipo) then f.valor_cre_9015
             when upper(p_tipo) in ('DSRE', 'DSR') and f.grupo not in ('RE', 'PS') then f.valor_deb_9015
             when upper(p_tipo) = 'IT' and f.grupo = 'IT' then f.valor_deb_9015
             else 0 end), 0)::numeric(18,2),
           ''::varchar, ''::varchar, ''::varchar, 0::numeric, 0::numeric
    from lingresogasto_filas(p_compania, p_estacion, p_fini, p_ffin) f;
end $$;

-- ICambioTurno compania, estacion, fecha, usuario, secuencia, valor en caja, creado_por, fecha_cre
create or replace function icambioturno(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_usuario_t varchar,
        p_secuencia varchar, p_v_en_caja numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language plpgsql as $$
begin
    insert into reg9037t values (p_compania, p_estacion, p_fecha, p_usuario_t, p_secuencia, p_v_en_caja, p_usuario, p_fecha_cre);
    return 1;
end $$;

-- LCambioTurno compania, estacion, fecha: the shift change recorded at that moment.
create or replace function lcambioturno(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns setof reg9037t language sql stable as $$
    select * from reg9037t where compania_9037t = p_compania and estacion_9037t = p_estacion and fecha_9037t = p_fecha
$$;

-- I9037: the station's cash count (Inserta_Cuadre_EfectivoXEstacion's 29 values).
create or replace function i9037(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
        p_tipo_doc varchar, p_fecha timestamp, p_fecha_ini timestamp, p_responsable varchar, p_concepto varchar,
        p_statu varchar, p_v_en_caja numeric, p_v_recibido numeric, p_diferencia numeric, p_ticket_x_pagar numeric,
        p_ajuste_ingreso numeric, p_ajuste_gasto numeric, p_valor_gano numeric, p_pago numeric, p_deposi numeric,
        p_ventas numeric, p_recarga numeric, p_boleto numeric, p_tel_ps numeric, p_electricidad numeric,
        p_agua numeric, p_cable numeric, p_seguro numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language plpgsql as $$
begin
    insert into reg9037 (compania_9037, estacion_9037, sec_tra_9037, doc_tra_9037, tipo_doc_9037, fecha_9037,
        fecha_ini_9037, responsable_9037, concepto_9037, statu_9037, dia_a_p_9037, v_en_caja_9037, v_recibido_9037,
        diferencia_9037, ticket_x_pagar_9037, ajuste_ingreso_9037, ajuste_gasto_9037, gastos_hoy_9037, valor_gano_9037,
        pago_9037, deposi_ticket_9037, v_venta_hoy_9037, recarga_hoy_9037, boleto_hoy_9037, tel_ps_hoy_9037,
        electricidad_hoy_9037, agua_hoy_9037, cable_hoy_9037, seguro_hoy_9037, creado_por_9037, fecha_cre_9037,
        venta_loto_ante_9037, recarga_dia_ante_9037, boleto_dia_ante_9037, tel_ps_dia_ante_9037,
        electricidad_dia_ante_9037, agua_dia_ante_9037, cable_dia_ante_9037, seguro_dia_ante_9037,
        balance_efectivo_sa_9037)
    values (p_compania, p_estacion, p_sec, p_doc, p_tipo_doc, p_fecha, p_fecha_ini, p_responsable, p_concepto,
        p_statu, 'A', p_v_en_caja, p_v_recibido, p_diferencia, p_ticket_x_pagar, p_ajuste_ingreso, p_ajuste_gasto,
        p_ajuste_gasto, p_valor_gano, p_pago, p_deposi, p_ventas, p_recarga, p_boleto, p_tel_ps, p_electricidad,
        p_agua, p_cable, p_seguro, p_usuario, p_fecha_cre, 0, 0, 0, 0, 0, 0, 0, 0, 0);
    return 1;
end $$;

-- L9037_FAnt compania, estacion, fecha: the station's last cash count up to that moment.
create or replace function l9037_fant(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns table (fecha_9037 timestamp) language sql stable as $$
    select c.fecha_9037 from reg9037 c
    where c.compania_9037 = p_compania and c.estacion_9037 = p_estacion and c.fecha_9037 <= p_fecha
    order by c.fecha_9037 desc limit 1
$$;

-- LReg9037 compania, estacion, fecha, tipo: 'I' the count made at that moment, otherwise the last
-- one before it.
create or replace function lreg9037(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_tipo varchar)
returns setof reg9037 language sql stable as $$
    select * from reg9037 c
    where c.compania_9037 = p_compania and c.estacion_9037 = p_estacion
      and ((upper(p_tipo) = 'I' and c.fecha_9037 = p_fecha) or (upper(p_tipo) <> 'I' and c.fecha_9037 < p_fecha))
    order by c.fecha_9037 desc limit 1
$$;

-- ---------------------------------------------------------------------------------------------
-- sales, voids and payments of a station
-- ---------------------------------------------------------------------------------------------
-- The station's tickets in the day's table (reg9014) as rows of the ledger (reg9011): the "H" (hoy)
-- readers of the sales take these.
create or replace function reg9014_como_9011(p_compania varchar, p_estacion varchar)
returns setof reg9011 language sql stable as $$
    select r.* from reg9014 t,
           jsonb_populate_record(null::reg9011, (select jsonb_object_agg(replace(j.key, '_9014', '_9011'), j.value)
                                                 from jsonb_each(to_jsonb(t)) j)) r
    where t.compania_9014 = p_compania and t.estacion_9014 = p_estacion
$$;

-- Each ticket's amount per kind of play, from the per-kind columns of reg9011 that exist (of the
-- day's table reg9014 when p_hoy).
create or replace function ventas_x_tipo(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_hoy boolean default false)
returns table (tipo varchar, grupo_banca_9003 varchar, grupo_9007 varchar, tipo_jugada_esp_9007b varchar, monto numeric)
language sql stable as $$
    select k.tipo, coalesce(b.grupo_banca_9003, ''), coalesce(l.grupo_9007, ''),
           coalesce(g.tipo_jugada_esp_9007b, ''), sum(coalesce((to_jsonb(t) ->> k.col)::numeric, 0))
    from (select * from reg9011 where not p_hoy
          union all select * from reg9014_como_9011(p_compania, p_estacion) where p_hoy) t
    cross join (values ('q', 'valor_quini_9011'), ('p', 'valor_pale_9011'), ('t', 'valor_tri_9011'),
                       ('td', 'valor_td_9011'), ('p3c', 'valor_p3c_9011'), ('p3d', 'valor_p3d_9011'),
                       ('p4c', 'valor_p4c_9011'), ('p4d', 'valor_p4d_9011'), ('cd', 'valor_comb_9011'),
                       ('pd', 'valor_pd_9011'), ('l4', 'valor_l04_9011'), ('l5', 'valor_l05_9011'),
                       ('l6', 'valor_l06_9011'), ('l7', 'valor_l07_9011'), ('l8', 'valor_l08_9011'),
                       ('s6', 'valor_s6_9011'), ('cc', 'valor_cc_9011'), ('jp', 'valor_jp_9011'),
                       ('qe', 'valor_q_e_9011'), ('pe', 'valor_p_e_9011'), ('pde', 'valor_pd_e_9011'),
                       ('te', 'valor_t_e_9011'), ('tde', 'valor_td_e_9011'), ('be', 'valor_b_e_9011'),
                       ('se', 'valor_s_e_9011'), ('bm', 'valor_bm_9011'), ('bc', 'valor_bc_9011'),
                       ('bi', 'valor_bi_9011')) as k(tipo, col)
    left join lateral (select (select l.grupo_9007 from reg9007 l where l.compania_9007 = t.compania_9011 and l.loteria_9007 = t.loteria_9011 order by l.dia_semana_9007 limit 1) as grupo_9007) l on true
    left join reg9007b g on g.compania_9007b = t.compania_9011 and g.grupo_9007b = l.grupo_9007
    left join reg9005 e on e.compania_9005 = t.compania_9011 and e.estacion_9005 = t.estacion_9011
    left join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
    where t.compania_9011 = p_compania and t.estacion_9011 = p_estacion
      and t.fecha_act_9011 between p_fini and p_ffin and coalesce(t.statu_9011, '') <> 'N'
    group by 1, 2, 3, 4
    having sum(coalesce((to_jsonb(t) ->> k.col)::numeric, 0)) <> 0
    order by 2, 3
$$;

-- LJugadaXTjGbGlTe compania, estacion, fecha_ini, fecha_fin (the _W9 form adds the decimals)
create or replace function ljugadaxtjgbglte(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (tipo varchar, grupo_banca_9003 varchar, grupo_9007 varchar, tipo_jugada_esp_9007b varchar, monto numeric)
language sql stable as $$ select * from ventas_x_tipo(p_compania, p_estacion, p_fini, p_ffin) $$;

create or replace function ljugadaxtjgbglte_w9(p_compania varchar, p_estacion varchar, p_fini timestamp,
        p_ffin timestamp, p_fdec numeric)
returns table (tipo varchar, grupo_banca_9003 varchar, grupo_9007 varchar, tipo_jugada_esp_9007b varchar, monto numeric)
language sql stable as $$ select * from ventas_x_tipo(p_compania, p_estacion, p_fini, p_ffin) $$;

-- LTotalVentaCant: how many tickets were sold (not voided) in the period.
create or replace function ltotalventacant(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (cant bigint) language sql stable as $$
    select count(*) from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion
      and fecha_act_9011 between p_fini and p_ffin and coalesce(statu_9011, '') <> 'N'
$$;

-- LComiXGbGl compania, grupo_banca, grupo_loteria: the sales commissions of that pair.
create or replace function lcomixgbgl(p_compania varchar, p_grupo_banca varchar, p_grupo_lot varchar)
returns setof reg9007e language plpgsql stable as $$
declare r reg9007e;
begin
    for r in select * from reg9007e
             where compania_9007e = p_compania and grupo_banca_9007e = p_grupo_banca and grupo_loteria_9007e = p_grupo_lot
    loop
        -- every percentage parses: the missing ones are 0
        r := jsonb_populate_record(r, (select jsonb_object_agg(key, case when value = 'null'::jsonb then '0'::jsonb else value end)
                                        from jsonb_each(to_jsonb(r)) where key like 'p%' or key like 'imp%'));
        return next r;
    end loop;
end $$;

-- LTotalVentaNew compania, estacion, fecha_ini, fecha_fin, tipo: 'N' the voided (count, amount),
-- otherwise the sold (amount, count).
create or replace function ltotalventanew(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_tipo varchar)
returns table (v1 numeric, v2 numeric) language sql stable as $$
    select case when upper(p_tipo) = 'N' then count(*)::numeric else coalesce(sum(valor_ticket_9011), 0) end,
           case when upper(p_tipo) = 'N' then coalesce(sum(valor_ticket_9011), 0) else count(*)::numeric end
    from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion and fecha_act_9011 between p_fini and p_ffin
      and ((upper(p_tipo) = 'N' and statu_9011 = 'N') or (upper(p_tipo) <> 'N' and coalesce(statu_9011, '') <> 'N'))
$$;

create or replace function ltotalventanew_w9(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_tipo varchar, p_fdec numeric)
returns table (v1 numeric, v2 numeric) language sql stable as $$
    select * from ltotalventanew(p_compania, p_estacion, p_fini, p_ffin, p_tipo)
$$;

-- LReg9017_PL compania, estacion, fecha_ini, fecha_fin: the tickets the station paid in the period,
-- each with its group's payout commission.
create or replace function lreg9017_pl(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (valor_ganado_9017 numeric, porce_pago_9007e numeric, imp_comi_pago_9007e numeric, valor_l08_9011 numeric)
language sql stable as $$
    select coalesce(p.valor_ganado_9017, 0), coalesce(c.porce_pago_9007e, 0), coalesce(c.imp_comi_pago_9007e, 0),
           coalesce(t.valor_l08_9011, 0)
    from reg9017 p
    left join reg9011 t on t.compania_9011 = p.compania_9017 and t.sec_ticket_9011 = p.sec_ticket_r_9017
                       and t.doc_ticket_9011 = p.doc_ticket_r_9017
                       and t.estacion_9011 = coalesce(nullif(p.estacion_r_9017, ''), p.estacion_9017)
    left join lateral (select (select l.grupo_9007 from reg9007 l where l.compania_9007 = t.compania_9011 and l.loteria_9007 = t.loteria_9011 order by l.dia_semana_9007 limit 1) as grupo_9007) l on true
    left join reg9005 e on e.compania_9005 = p.compania_9017 and e.estacion_9005 = p.estacion_9017
    left join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
    left join reg9007e c on c.compania_9007e = p.compania_9017 and c.grupo_banca_9007e = b.grupo_banca_9003
                        and c.grupo_loteria_9007e = l.grupo_9007
    where p.compania_9017 = p_compania and p.estacion_9017 = p_estacion and p.fecha_9017 between p_fini and p_ffin
      and coalesce(p.status_9017, '') <> 'N'
$$;

create or replace function lreg9017_pl_esp(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (valor_ganado_9017 numeric, porce_pago_9007e numeric, imp_comi_pago_9007e numeric, valor_l08_9011 numeric)
language sql stable as $$ select * from lreg9017_pl(p_compania, p_estacion, p_fini, p_ffin) $$;

-- LReg9025 compania, estacion, fecha, fecha, tipo: what the station still owes on winning tickets
-- ('P': winners sold up to that day and not yet paid, voided or deposited).
create or replace function lreg9025(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_tipo varchar)
returns table (total numeric) language sql stable as $$
    select coalesce(sum(valor_ganara_9011), 0) from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion and gano_ticket_9011 = 'X'
      and coalesce(statu_9011, '') not in ('N', 'P', 'O', 'M', 'T', 'B', 'R', 'D')
      and fecha_act_9011 < case when upper(p_tipo) = 'HA' then date_trunc('day', p_ffin) else p_ffin end
$$;

-- ---------------------------------------------------------------------------------------------
-- a station's totals for a period (the collector's closing reads L9038aR / L9038bR / L9038aD / L9038bD),
-- from the readers of the station's own count (LCE)
-- ---------------------------------------------------------------------------------------------
-- A rate kept as a percentage, as a fraction.
create or replace function tasa(p_porce numeric) returns numeric language sql immutable as $$
    select (coalesce(p_porce, 0) / 100)::numeric(18,6)
$$;

-- LComision compania, estacion, fecha, tipo ('H' today, 'A' the ledger): the commission rates of the
-- station's bank (reg9003) as fractions: pv sales and pr prize rates per kind of play, pre top-ups,
-- pbo lottery tickets, ppa payments, ptp / pel / pag / pcb / psg the bills by kind, ic the taxes on
-- each commission. LL is the bank.
create or replace function lcomision(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_tipo varchar)
returns table ("LL" varchar, pvq numeric, pvp numeric, pvt numeric, pvtd numeric, pv3c numeric, pv3d numeric, pv4c numeric,
        pv4d numeric, pvcd numeric, pvpd numeric, pvl4 numeric, pvl5 numeric, pvl6 numeric, pvl7 numeric,
        pvl8 numeric, pvs6 numeric, pvcc numeric, pvjp numeric, pvqe numeric, pvpe numeric, pvpde numeric,
        pvte numeric, pvtde numeric, pvbe numeric, pvse numeric, pvbm numeric, pvbc numeric, pvbi numeric,
        prq numeric, prp numeric, prt numeric, prtd numeric, pr3c numeric, pr3d numeric, pr4c numeric, pr4d numeric,
        prcd numeric, prpd numeric, prl4 numeric, prl5 numeric, prl6 numeric, prl7 numeric, prl8 numeric,
        prs6 numeric, prcc numeric, prjp numeric, prqe numeric, prpe numeric, prpde numeric, prte numeric,
        prtde numeric, prbe numeric, prse numeric, prbm numeric, prbc numeric, prbi numeric, pre numeric,
        pbo numeric, ppa numeric, ptp numeric, pel numeric, pag numeric, pcb numeric, psg numeric, icve numeric,
        icpa numeric, icre numeric, icbo numeric, icps numeric, icel numeric, icag numeric, iccb numeric,
        icsg numeric)
language sql stable as $$
    select b.banca_9003, tasa(b.p_ventas_quiniela_9003), tasa(b.p_ventas_pale_9003), tasa(b.p_ventas_tripleta_9003),
           tasa(b.p_ventas_td_9003), tasa(b.p_ventas_p3c_9003), tasa(b.p_ventas_p3d_9003), tasa(b.p_ventas_p4c_9003),
           tasa(b.p_ventas_p4d_9003), tasa(b.p_ventas_combinado_9003), tasa(b.p_ventas_pd_9003),
           tasa(b.p_ventas_l04_9003), tasa(b.p_ventas_l05_9003), tasa(b.p_ventas_l06_9003),
           tasa(b.p_ventas_l07_9003), tasa(b.p_ventas_l08_9003), tasa(b.p_ventas_s6_9003), tasa(b.p_ventas_cc_9003),
           tasa(b.p_ventas_jp_9003), tasa(b.p_ventas_q_e_9003), tasa(b.p_ventas_p_e_9003),
           tasa(b.p_ventas_pd_e_9003), tasa(b.p_ventas_t_e_9003), tasa(b.p_ventas_td_e_9003),
           tasa(b.p_ventas_b_e_9003), tasa(b.p_ventas_s_e_9003), tasa(b.p_ventas_bm_9003), tasa(b.p_ventas_bc_9003),
           tasa(b.p_ventas_bi_9003), tasa(b.p_rifero_quiniela_9003), tasa(b.p_rifero_pale_9003),
           tasa(b.p_rifero_tripleta_9003), tasa(b.p_rifero_td_9003), tasa(b.p_rifero_p3c_9003),
           tasa(b.p_rifero_p3d_9003), tasa(b.p_rifero_p4c_9003), tasa(b.p_rifero_p4d_9003),
           tasa(b.p_rifero_combinado_9003), tasa(b.p_rifero_pd_9003), tasa(b.p_rifero_l04_9003),
           tasa(b.p_rifero_l05_9003), tasa(b.p_rifero_l06_9003), tasa(b.p_rifero_l07_9003),
           tasa(b.p_rifero_l08_9003), tasa(b.p_rifero_s6_9003), tasa(b.p_rifero_cc_9003), tasa(b.p_rifero_jp_9003),
           tasa(b.p_rifero_q_e_9003), tasa(b.p_rifero_p_e_9003), tasa(b.p_rifero_pd_e_9003),
           tasa(b.p_rifero_t_e_9003), tasa(b.p_rifero_td_e_9003), tasa(b.p_rifero_b_e_9003),
           tasa(b.p_rifero_s_e_9003), tasa(b.p_rifero_bm_9003), tasa(b.p_rifero_bc_9003), tasa(b.p_rifero_bi_9003),
           tasa(b.porce_recarga_9003), tasa(b.porce_boleto_9003), tasa(b.porce_pago_9003), tasa(b.porce_tel_ps_9003),
           tasa(b.porce_electricidad_9003), tasa(b.porce_agua_9003), tasa(b.porce_cable_9003),
           tasa(b.porce_seguro_9003), tasa(b.imp_comi_venta_9003), tasa(b.imp_comi_pago_9003),
           tasa(b.imp_comi_recarga_9003), tasa(b.imp_comi_boleto_9003), tasa(b.imp_comi_ps_9003),
           tasa(b.imp_comi_electricidad_9003), tasa(b.imp_comi_agua_9003), tasa(b.imp_comi_cable_9003),
           tasa(b.imp_comi_seguro_9003)
    from reg9005 e
    join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
    where e.compania_9005 = p_compania and e.estacion_9005 = p_estacion
$$;

-- The station's accepted service sales (reg9223, statu 'X') of the period by kind: the provider's
-- commission type (tipo_comision_9224a: 're' top-up, 'bo' lottery ticket, 'tp' phone / services,
-- 'el' electricity, 'ag' water, 'cb' cable, 'sg' insurance) or, without one, its service (RT top-up,
-- BL lottery ticket, any other bill 'tp').
create or replace function pago_serv_x_tipo(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (tipo varchar, cant bigint, total numeric) language sql stable as $$
    select case when lower(coalesce(a.tipo_comision_9224a, '')) in ('re', 'bo', 'tp', 'el', 'ag', 'cb', 'sg')
                     then lower(a.tipo_comision_9224a)
                when a.servicio_9224a = 'RT' then 're' when a.servicio_9224a = 'BL' then 'bo' else 'tp' end::varchar,
           count(*), sum(coalesce(r.valor_9223, 0))
    from reg9223 r
    left join reg9224a a on a.compania_9224a = r.compania_9223 and a.proveedor_9224a = r.proveedor_9223
    where r.compania_9223 = p_compania and r.estacion_9223 = p_estacion and r.statu_9223 = 'X'
      and r.fecha_9223 between p_fini and p_ffin
    group by 1
$$;

-- LIngresoPagoServ compania, estacion, fecha_ini, fecha_fin: count and amount of the top-ups, phone /
-- services, electricity, water, cable and insurance sold in the period.
create or replace function lingresopagoserv(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table ("CRecarga" bigint, "TRecarga" numeric, "CTelPos" bigint, "TTelPos" numeric, "CElectr" bigint,
               "TElectr" numeric, "CAgua" bigint, "TAgua" numeric, "CCable" bigint, "TCable" numeric,
               "CSeguro" bigint, "TSeguro" numeric)
language sql stable as $$
    select coalesce(sum(cant) filter (where tipo = 're'), 0), coalesce(sum(total) filter (where tipo = 're'), 0),
           coalesce(sum(cant) filter (where tipo = 'tp'), 0), coalesce(sum(total) filter (where tipo = 'tp'), 0),
           coalesce(sum(cant) filter (where tipo = 'el'), 0), coalesce(sum(total) filter (where tipo = 'el'), 0),
           coalesce(sum(cant) filter (where tipo = 'ag'), 0), coalesce(sum(total) filter (where tipo = 'ag'), 0),
           coalesce(sum(cant) filter (where tipo = 'cb'), 0), coalesce(sum(total) filter (where tipo = 'cb'), 0),
           coalesce(sum(cant) filter (where tipo = 'sg'), 0), coalesce(sum(total) filter (where tipo = 'sg'), 0)
    from pago_serv_x_tipo(p_compania, p_estacion, p_fini, p_ffin)
$$;

-- LIngresoBoleto compania, estacion, fecha_ini, fecha_fin: count and amount of the lottery tickets sold.
create or replace function lingresoboleto(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table ("CBoleto" bigint, "TBoleto" numeric) language sql stable as $$
    select coalesce(sum(cant), 0), coalesce(sum(total), 0)
    from pago_serv_x_tipo(p_compania, p_estacion, p_fini, p_ffin) where tipo = 'bo'
$$;

-- LReg9017_Esp compania, estacion, fecha_ini, fecha_fin, tipo, fdec: the payments of the period of
-- one kind: 'HM'/'LM'/'SM' tickets of this station paid here, 'HO'/'OM' tickets of another station
-- paid here, 'HT' tickets of this station paid elsewhere.
create or replace function lreg9017_esp(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_tipo varchar, p_fdec numeric)
returns table (total numeric, valor_ganado_9017 numeric, valor_l08_9011 numeric, sec_ticket_r_9017 varchar,
               doc_ticket_r_9017 varchar)
language sql stable as $$
    select sum(p.valor_ganado_9017) over (), p.valor_ganado_9017, 0::numeric, p.sec_ticket_r_9017, p.doc_ticket_r_9017
    from reg9017 p
    where p.compania_9017 = p_compania and p.fecha_9017 between p_fini and p_ffin and coalesce(p.status_9017, '') <> 'N'
      and case when upper(p_tipo) in ('HO', 'OM') then p.estacion_9017 = p_estacion and coalesce(nullif(p.estacion_r_9017, ''), p.estacion_9017) <> p_estacion
               when upper(p_tipo) = 'HT' then p.estacion_9017 <> p_estacion and p.estacion_r_9017 = p_estacion
               else p.estacion_9017 = p_estacion and coalesce(nullif(p.estacion_r_9017, ''), p.estacion_9017) = p_estacion end
$$;

-- LReg9018 compania, estacion, fecha_ini, fecha_fin, tipo: the winning tickets the station
-- deposited in the period, one row each.
create or replace function lreg9018(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp, p_tipo varchar)
returns table (sec_ticket_9018 varchar, doc_ticket_9018 varchar, valor_ganado_9018 numeric) language sql stable as $$
    select d.sec_ticket_9018, d.doc_ticket_9018, d.valor_ganado_9018 from reg9018 d
    where d.compania_9018 = p_compania and d.estacion_9018 = p_estacion
      and coalesce((to_jsonb(d) ->> 'fecha_cre_9018')::timestamp, p_fini) between p_fini and p_ffin
$$;

-- The station's service sales of a period as its count reads them (LIngresoPagoServ, LIngresoBoleto),
-- each with the bank's commission (LComision) and the tax on it, as Calcula_Comisiones works them.
create or replace function servicios_estacion(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (recarga numeric, boleto numeric, tel_pos numeric, electricidad numeric, agua numeric, cable numeric,
               seguro numeric, crecarga bigint, cboleto bigint, ctel_pos bigint, celectricidad bigint, cagua bigint,
               ccable bigint, cseguro bigint, comirecarga numeric, comiboleto numeric, comitel_pos numeric,
               comielectricidad numeric, comiagua numeric, comicable numeric, comiseguro numeric, icomirecarga numeric,
               icomiboleto numeric, icomitel_pos numeric, icomielectricidad numeric, icomiagua numeric,
               icomicable numeric, icomiseguro numeric)
language sql stable as $$
    select s."TRecarga", b."TBoleto", s."TTelPos", s."TElectr", s."TAgua", s."TCable", s."TSeguro",
           s."CRecarga", b."CBoleto", s."CTelPos", s."CElectr", s."CAgua", s."CCable", s."CSeguro",
           s."TRecarga" * c.pre, b."TBoleto" * c.pbo, s."TTelPos" * c.ptp, s."TElectr" * c.pel, s."TAgua" * c.pag,
           s."TCable" * c.pcb, s."TSeguro" * c.psg,
           s."TRecarga" * c.pre * c.icre, b."TBoleto" * c.pbo * c.icbo, s."TTelPos" * c.ptp * c.icps,
           s."TElectr" * c.pel * c.icel, s."TAgua" * c.pag * c.icag, s."TCable" * c.pcb * c.iccb,
           s."TSeguro" * c.psg * c.icsg
    from lingresopagoserv(p_compania, p_estacion, p_fini, p_ffin) s, lingresoboleto(p_compania, p_estacion, p_fini, p_ffin) b,
         lcomision(p_compania, p_estacion, p_ffin, 'H') c
$$;

create or replace function cuadre_estacion(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (responsable varchar, ventas numeric, comiventas numeric, cventas bigint, anulacion numeric,
               canula bigint, pago numeric, cpago bigint, comipago numeric, aingreso numeric, agasto numeric,
               depositobanco numeric, valorgano numeric, cantgano bigint, pagodeposi numeric, cpdeposi bigint,
               deposi numeric, cdeposi bigint)
language sql stable as $$
    select coalesce((select max(u.responsable_0202) from reg0202 u
                     join reg0121 x on x.compania_0121 = u.compania_0202 and x.usuario_0121 = u.usuario_0202
                     where u.compania_0202 = p_compania and x.estacion_0121 = p_estacion), ''),
           coalesce((select sum(v.monto) from ventas_x_tipo(p_compania, p_estacion, p_fini, p_ffin) v), 0),
           coalesce((select sum(v.monto * coalesce((to_jsonb(c) ->> (case v.tipo
                        when 'q' then 'p_ventas_quiniela_9007e' when 'p' then 'p_ventas_pale_9007e'
                        when 't' then 'p_ventas_tripleta_9007e' when 'cd' then 'p_ventas_combinado_9007e'
                        when 'l4' then 'p_ventas_l04_9007e' when 'l5' then 'p_ventas_l05_9007e'
                        when 'l6' then 'p_ventas_l06_9007e' when 'l7' then 'p_ventas_l07_9007e'
                        when 'l8' then 'p_ventas_l08_9007e' when 'qe' then 'p_ventas_q_e_9007e'
                        when 'pe' then 'p_ventas_p_e_9007e' when 'pde' then 'p_ventas_pd_e_9007e'
                        when 'te' then 'p_ventas_t_e_9007e' when 'tde' then 'p_ventas_td_e_9007e'
                        when 'be' then 'p_ventas_b_e_9007e' when 'se' then 'p_ventas_s_e_9007e'
                        else 'p_ventas_' || v.tipo || '_9007e' end))::numeric, 0) / 100)
                     from ventas_x_tipo(p_compania, p_estacion, p_fini, p_ffin) v
                     left join reg9007e c on c.compania_9007e = p_compania and c.grupo_banca_9007e = v.grupo_banca_9003
                                         and c.grupo_loteria_9007e = v.grupo_9007), 0),
           (select cant from ltotalventacant(p_compania, p_estacion, p_fini, p_ffin)),
           (select v2 from ltotalventanew(p_compania, p_estacion, p_fini, p_ffin, 'N')),
           (select v1::bigint from ltotalventanew(p_compania, p_estacion, p_fini, p_ffin, 'N')),
           coalesce((select sum(valor_ganado_9017) from lreg9017_pl(p_compania, p_estacion, p_fini, p_ffin)), 0),
           (select count(*) from lreg9017_pl(p_compania, p_estacion, p_fini, p_ffin)),
           coalesce((select sum(valor_ganado_9017 * porce_pago_9007e / 100) from lreg9017_pl(p_compania, p_estacion, p_fini, p_ffin)), 0),
           (select total from lingresogasto(p_compania, p_estacion, p_fini, p_ffin, 'DSRE')),
           (select total from lingresogasto(p_compania, p_estacion, p_fini, p_ffin, 'TG'))
             - (select coalesce(sum(valor_ganado_9017), 0) from lreg9017_esp(p_compania, p_estacion, p_fini, p_ffin, 'OM', 0)),
           (select total from lingresogasto(p_compania, p_estacion, p_fini, p_ffin, 'DEP')),
           coalesce((select sum(valor_ganara_9011) from reg9011 where compania_9011 = p_compania and estacion_9011 = p_estacion
                       and gano_ticket_9011 = 'X' and coalesce(statu_9011, '') <> 'N' and fecha_act_9011 between p_fini and p_ffin), 0),
           (select count(*) from reg9011 where compania_9011 = p_compania and estacion_9011 = p_estacion
                       and gano_ticket_9011 = 'X' and coalesce(statu_9011, '') <> 'N' and fecha_act_9011 between p_fini and p_ffin),
           -- the count's deposit payouts: its own tickets and (out of the expenses above) other stations' paid here
           (select coalesce(sum(valor_ganado_9017), 0) from lreg9017_esp(p_compania, p_estacion, p_fini, p_ffin, 'LM', 0))
             + (select coalesce(sum(valor_ganado_9017), 0) from lreg9017_esp(p_compania, p_estacion, p_fini, p_ffin, 'OM', 0)),
           (select count(*) from lreg9017_esp(p_compania, p_estacion, p_fini, p_ffin, 'LM', 0))
             + (select count(*) from lreg9017_esp(p_compania, p_estacion, p_fini, p_ffin, 'OM', 0)),
           (select coalesce(sum(valor_ganado_9018), 0) from lreg9018(p_compania, p_estacion, p_fini, p_ffin, 'R')),
           (select count(*) from lreg9018(p_compania, p_estacion, p_fini, p_ffin, 'R'))
$$;

-- the closing row that lee_Cierre_9038aR / 9038bR read
drop type if exists ty_cierre9038 cascade;
create type ty_cierre9038 as (responsable varchar, "Ventas" numeric, "Anulacion" numeric, "VentaPrevias" numeric, "VentaGratis" numeric,
    "Pago" numeric, "PagoDeposi" numeric, "Deposi" numeric, "Recarga" numeric, "Boleto" numeric, "Tel_Pos" numeric,
    "Electricidad" numeric, "Agua" numeric, "Cable" numeric, "Seguro" numeric, "AIngreso" numeric, "AGasto" numeric,
    "CVentas" bigint, "CAnula" bigint, "CVPrevias" bigint, "CVGratis" bigint, "CPago" bigint, "CPDeposi" bigint,
    "CDeposi" bigint, "CRecarga" bigint, "CBoleto" bigint, "CTel_Pos" bigint, "CElectricidad" bigint, "CAgua" bigint,
    "CCable" bigint, "CSeguro" bigint, "ComiVentas" numeric, "ComiPago" numeric, "ComiRecarga" numeric,
    "ComiBoleto" numeric, "ComiTel_Pos" numeric, "ComiElectricidad" numeric, "ComiAgua" numeric, "ComiCable" numeric,
    "ComiSeguro" numeric, "IComiVenta" numeric, "IComiPago" numeric, "IComiRecarga" numeric, "IComiBoleto" numeric,
    "IComiTel_Pos" numeric, "IComiElectricidad" numeric, "IComiAgua" numeric, "IComiCable" numeric,
    "IComiSeguro" numeric, "DepositoBanco" numeric, "SaldoAnte" numeric, "ValorPagar" numeric, "ValorGano" numeric,
    "CantGano" bigint, "Venta_Esp" numeric);

-- L9038aR compania, estacion, fecha: the station's closing of that day (the station's count reads no
-- previous or free sales: 0, as LCE).
create or replace function l9038ar(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns setof ty_cierre9038
language sql stable as $$
    select c.responsable, c.ventas, c.anulacion, 0::numeric, 0::numeric, c.pago, c.pagodeposi, c.deposi, s.recarga,
           s.boleto, s.tel_pos, s.electricidad, s.agua, s.cable, s.seguro, c.aingreso, c.agasto,
           c.cventas, c.canula, 0::bigint, 0::bigint, c.cpago, c.cpdeposi, c.cdeposi, s.crecarga, s.cboleto, s.ctel_pos,
           s.celectricidad, s.cagua, s.ccable, s.cseguro, c.comiventas, c.comipago, s.comirecarga, s.comiboleto,
           s.comitel_pos, s.comielectricidad, s.comiagua, s.comicable, s.comiseguro, 0::numeric, 0::numeric,
           s.icomirecarga, s.icomiboleto, s.icomitel_pos, s.icomielectricidad, s.icomiagua, s.icomicable, s.icomiseguro,
           c.depositobanco,
           coalesce((select v_recibido_9037 - v_en_caja_9037 from lreg9037(p_compania, p_estacion, date_trunc('day', p_fecha), 'A')), 0),
           c.ventas + c.aingreso - c.agasto - c.pago - c.comiventas - c.comipago - c.depositobanco
             + s.recarga + s.boleto + s.tel_pos + s.electricidad + s.agua + s.cable + s.seguro
             - (s.comirecarga + s.comiboleto + s.comitel_pos + s.comielectricidad + s.comiagua + s.comicable + s.comiseguro)
             + (s.icomirecarga + s.icomiboleto + s.icomitel_pos + s.icomielectricidad + s.icomiagua + s.icomicable + s.icomiseguro),
           c.valorgano, c.cantgano, 0::numeric
    from cuadre_estacion(p_compania, p_estacion, date_trunc('day', p_fecha), date_trunc('day', p_fecha) + interval '1 day' - interval '1 second') c,
         servicios_estacion(p_compania, p_estacion, date_trunc('day', p_fecha), date_trunc('day', p_fecha) + interval '1 day' - interval '1 second') s
$$;

create or replace function l9038br(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns setof ty_cierre9038 language sql stable as $$ select * from l9038ar(p_compania, p_estacion, p_fecha) $$;

-- the _W9 forms alike: FDec only divides a payout or deposit by its ticket's L08, which these readers have as 0
create or replace function l9038ar_w9(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_fdec numeric)
returns setof ty_cierre9038 language sql stable as $$ select * from l9038ar(p_compania, p_estacion, p_fecha) $$;

create or replace function l9038br_w9(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_fdec numeric)
returns setof ty_cierre9038 language sql stable as $$ select * from l9038ar(p_compania, p_estacion, p_fecha) $$;

-- L9038aD / L9038bD compania, estacion, fecha: the day's closing of the station per kind of play
-- (amount, commission and its rate; the caller reads the 7th and 8th lotto kinds as v_17 / v_18).
drop type if exists ty_cierre9038d cascade;
create type ty_cierre9038d as (responsable varchar, v_q numeric, v_p numeric, v_t numeric, v_td numeric, v_p3c numeric, v_p3d numeric, v_p4c numeric, v_p4d numeric, v_cd numeric, v_pd numeric, v_l4 numeric, v_l5 numeric, v_l6 numeric, v_17 numeric, v_18 numeric, v_s6 numeric, v_cc numeric, v_jp numeric, v_qe numeric, v_pe numeric, v_pde numeric, v_te numeric, v_tde numeric, v_be numeric, v_se numeric, v_bm numeric, v_bc numeric, v_bi numeric, v_qr numeric, v_sp numeric, v_p1 numeric, v_p2 numeric, v_p3 numeric, v_dc numeric, c_q numeric, c_p numeric, c_t numeric, c_td numeric, c_p3c numeric, c_p3d numeric, c_p4c numeric, c_p4d numeric, c_cd numeric, c_pd numeric, c_l4 numeric, c_l5 numeric, c_l6 numeric, c_17 numeric, c_18 numeric, c_s6 numeric, c_cc numeric, c_jp numeric, c_qe numeric, c_pe numeric, c_pde numeric, c_te numeric, c_tde numeric, c_be numeric, c_se numeric, c_bm numeric, c_bc numeric, c_bi numeric, c_qr numeric, c_sp numeric, c_p1 numeric, c_p2 numeric, c_p3 numeric, c_dc numeric, pc_q numeric, pc_p numeric, pc_t numeric, pc_td numeric, pc_p3c numeric, pc_p3d numeric, pc_p4c numeric, pc_p4d numeric, pc_cd numeric, pc_pd numeric, pc_l4 numeric, pc_l5 numeric, pc_l6 numeric, pc_17 numeric, pc_18 numeric, pc_s6 numeric, pc_cc numeric, pc_jp numeric, pc_qe numeric, pc_pe numeric, pc_pde numeric, pc_te numeric, pc_tde numeric, pc_be numeric, pc_se numeric, pc_bm numeric, pc_bc numeric, pc_bi numeric, pc_qr numeric, pc_sp numeric, pc_p1 numeric, pc_p2 numeric, pc_p3 numeric, pc_dc numeric, "Ventas" numeric, "ComiVentas" numeric, "Recarga" numeric, "Boleto" numeric, "Tel_Pos" numeric, "Electricidad" numeric, "Agua" numeric, "Cable" numeric, "Seguro" numeric, "Pago" numeric, "CRecarga" numeric, "CBoleto" numeric, "CTel_Pos" numeric, "CElectricidad" numeric, "CAgua" numeric, "CCable" numeric, "CSeguro" numeric, "CPago" numeric, "ComiRecarga" numeric, "ComiBoleto" numeric, "ComiTel_Pos" numeric, "ComiElectricidad" numeric, "ComiAgua" numeric, "ComiCable" numeric, "ComiSeguro" numeric, "ComiPago" numeric, "IComiRecarga" numeric, "IComiBoleto" numeric, "IComiTel_Pos" numeric, "IComiElectricidad" numeric, "IComiAgua" numeric, "IComiCable" numeric, "IComiSeguro" numeric, "IComiPago" numeric);

create or replace function l9038ad(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns setof ty_cierre9038d language sql stable as $$
    select c.responsable,
           coalesce(sum(v.monto) filter (where v.tipo = 'q'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 't'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'td'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p3c'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p3d'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p4c'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p4d'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'cd'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'pd'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'l4'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'l5'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'l6'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'l7'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'l8'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 's6'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'cc'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'jp'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'qe'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'pe'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'pde'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'te'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'tde'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'be'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'se'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'bm'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'bc'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'bi'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'qr'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'sp'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p1'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p2'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'p3'), 0),
           coalesce(sum(v.monto) filter (where v.tipo = 'dc'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'q'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 't'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'td'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p3c'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p3d'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p4c'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p4d'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'cd'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'pd'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'l4'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'l5'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'l6'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'l7'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'l8'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 's6'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'cc'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'jp'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'qe'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'pe'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'pde'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'te'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'tde'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'be'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'se'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'bm'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'bc'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'bi'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'qr'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'sp'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p1'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p2'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'p3'), 0),
           coalesce(sum(v.monto * v.pc / 100) filter (where v.tipo = 'dc'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'q'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 't'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'td'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p3c'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p3d'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p4c'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p4d'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'cd'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'pd'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'l4'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'l5'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'l6'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'l7'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'l8'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 's6'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'cc'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'jp'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'qe'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'pe'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'pde'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'te'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'tde'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'be'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'se'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'bm'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'bc'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'bi'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'qr'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'sp'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p1'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p2'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'p3'), 0),
           coalesce(max(v.pc) filter (where v.tipo = 'dc'), 0),
           c.ventas,
           c.comiventas,
           s.recarga,
           s.boleto,
           s.tel_pos,
           s.electricidad,
           s.agua,
           s.cable,
           s.seguro,
           c.pago,
           s.crecarga,
           s.cboleto,
           s.ctel_pos,
           s.celectricidad,
           s.cagua,
           s.ccable,
           s.cseguro,
           c.cpago,
           s.comirecarga,
           s.comiboleto,
           s.comitel_pos,
           s.comielectricidad,
           s.comiagua,
           s.comicable,
           s.comiseguro,
           c.comipago,
           s.icomirecarga,
           s.icomiboleto,
           s.icomitel_pos,
           s.icomielectricidad,
           s.icomiagua,
           s.icomicable,
           s.icomiseguro,
           0
    from cuadre_estacion(p_compania, p_estacion, date_trunc('day', p_fecha), date_trunc('day', p_fecha) + interval '1 day' - interval '1 second') c
    cross join servicios_estacion(p_compania, p_estacion, date_trunc('day', p_fecha), date_trunc('day', p_fecha) + interval '1 day' - interval '1 second') s
    left join lateral (select v0.tipo, v0.monto, coalesce((to_jsonb(e) ->> (case v0.tipo when 'q' then 'p_ventas_quiniela_9007e' when 'p' then 'p_ventas_pale_9007e' when 't' then 'p_ventas_tripleta_9007e' when 'cd' then 'p_ventas_combinado_9007e' when 'l4' then 'p_ventas_l04_9007e' when 'l5' then 'p_ventas_l05_9007e' when 'l6' then 'p_ventas_l06_9007e' when 'l7' then 'p_ventas_l07_9007e' when 'l8' then 'p_ventas_l08_9007e' when 'qe' then 'p_ventas_q_e_9007e' when 'pe' then 'p_ventas_p_e_9007e' when 'pde' then 'p_ventas_pd_e_9007e' when 'te' then 'p_ventas_t_e_9007e' when 'tde' then 'p_ventas_td_e_9007e' when 'be' then 'p_ventas_b_e_9007e' when 'se' then 'p_ventas_s_e_9007e' else 'p_ventas_' || v0.tipo || '_9007e' end))::numeric, 0) as pc
                       from ventas_x_tipo(p_compania, p_estacion, date_trunc('day', p_fecha),
                                          date_trunc('day', p_fecha) + interval '1 day' - interval '1 second') v0
                       left join reg9007e e on e.compania_9007e = p_compania and e.grupo_banca_9007e = v0.grupo_banca_9003
                                           and e.grupo_loteria_9007e = v0.grupo_9007) v on true
    group by c.responsable, c.ventas, c.comiventas, c.pago, c.cpago, c.comipago, s.recarga, s.boleto, s.tel_pos,
             s.electricidad, s.agua, s.cable, s.seguro, s.crecarga, s.cboleto, s.ctel_pos, s.celectricidad, s.cagua,
             s.ccable, s.cseguro, s.comirecarga, s.comiboleto, s.comitel_pos, s.comielectricidad, s.comiagua,
             s.comicable, s.comiseguro, s.icomirecarga, s.icomiboleto, s.icomitel_pos, s.icomielectricidad,
             s.icomiagua, s.icomicable, s.icomiseguro
$$;

create or replace function l9038bd(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns setof ty_cierre9038d language sql stable as $$ select * from l9038ad(p_compania, p_estacion, p_fecha) $$;
create or replace function l9038ad_w9(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_fdec numeric)
returns setof ty_cierre9038d language sql stable as $$ select * from l9038ad(p_compania, p_estacion, p_fecha) $$;
create or replace function l9038bd_w9(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_fdec numeric)
returns setof ty_cierre9038d language sql stable as $$ select * from l9038ad(p_compania, p_estacion, p_fecha) $$;

-- ---------------------------------------------------------------------------------------------
-- the day's sales of one lottery or one kind of game, winners
-- ---------------------------------------------------------------------------------------------
-- Sales (not voided) of a station in a period whose lottery group is of the given special kind
-- (tipo_jugada_esp_9007b: 'p3' Pega 3, 'dc' Domino, 'lp' Loto Pool, 'bg' Bingo).
create or replace function venta_x_esp(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_esp varchar)
returns table (total numeric, cant bigint) language sql stable as $$
    select coalesce(sum(t.valor_ticket_9011), 0), count(*)
    from reg9011 t
    join reg9007b g on g.compania_9007b = t.compania_9011 and g.grupo_9007b = (select l.grupo_9007 from reg9007 l where l.compania_9007 = t.compania_9011 and l.loteria_9007 = t.loteria_9011 order by l.dia_semana_9007 limit 1)
    where t.compania_9011 = p_compania and t.estacion_9011 = p_estacion and t.fecha_act_9011 between p_fini and p_ffin
      and coalesce(t.statu_9011, '') <> 'N' and lower(coalesce(g.tipo_jugada_esp_9007b, '')) = p_esp
$$;
create or replace function ltotalventap3(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (total numeric, cant bigint) language sql stable as $$ select * from venta_x_esp(p_compania, p_estacion, p_fini, p_ffin, 'p3') $$;
create or replace function ltotalventadc(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (total numeric, cant bigint) language sql stable as $$ select * from venta_x_esp(p_compania, p_estacion, p_fini, p_ffin, 'dc') $$;
create or replace function ltotalventalp(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (total numeric, cant bigint) language sql stable as $$ select * from venta_x_esp(p_compania, p_estacion, p_fini, p_ffin, 'lp') $$;
create or replace function ltotalventabingo(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (total numeric, cant bigint) language sql stable as $$ select * from venta_x_esp(p_compania, p_estacion, p_fini, p_ffin, 'bg') $$;

-- LTVentaHoy / LTVentaHoyXLot: the station's sales (amount, count) in the period, of every lottery or one.
create or replace function ltventahoyxlot(p_compania varchar, p_estacion varchar, p_loteria varchar, p_fini timestamp,
        p_ffin timestamp)
returns table (total numeric, cant bigint) language sql stable as $$
    select coalesce(sum(valor_ticket_9011), 0), count(*) from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion and fecha_act_9011 between p_fini and p_ffin
      and coalesce(statu_9011, '') <> 'N' and loteria_9011 like p_loteria
$$;
create or replace function ltventahoy(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (total numeric, cant bigint) language sql stable as $$ select * from ltventahoyxlot(p_compania, p_estacion, '%', p_fini, p_ffin) $$;

-- LReg9025XEst / LReg9025XEstLot: the prizes won by the station's tickets sold in the period.
create or replace function lreg9025xestlot(p_compania varchar, p_estacion varchar, p_loteria varchar, p_fini timestamp,
        p_ffin timestamp)
returns table (total numeric) language sql stable as $$
    select coalesce(sum(valor_ganara_9011), 0) from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion and fecha_act_9011 between p_fini and p_ffin
      and coalesce(statu_9011, '') <> 'N' and gano_ticket_9011 = 'X' and loteria_9011 like p_loteria
$$;
create or replace function lreg9025xest(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (total numeric) language sql stable as $$ select * from lreg9025xestlot(p_compania, p_estacion, '%', p_fini, p_ffin) $$;

-- ---------------------------------------------------------------------------------------------
-- collector: its stations, the cash it withdrew
-- ---------------------------------------------------------------------------------------------
-- LEstDResponsable_E compania, sistema, usuario: the stations the collector works (reg0121).
create or replace function lestdresponsable_e(p_compania varchar, p_sistema varchar, p_usuario varchar)
returns table (estacion_0121 varchar) language sql stable as $$
    select x.estacion_0121 from reg0121 x
    where x.compania_0121 = p_compania and x.sistema_0121 = p_sistema and x.usuario_0121 = p_usuario
    order by x.estacion_0121
$$;

-- LReg9037_XCD compania, estacion, responsable, fecha_ini, fecha_fin: the cash the responsible
-- received from the station's counts in the period.
create or replace function lreg9037_xcd(p_compania varchar, p_estacion varchar, p_responsable varchar, p_fini timestamp,
        p_ffin timestamp)
returns table (venta_loto_ante_9037 numeric, recarga_dia_ante_9037 numeric, boleto_dia_ante_9037 numeric,
               tel_ps_dia_ante_9037 numeric, electricidad_dia_ante_9037 numeric, agua_dia_ante_9037 numeric,
               cable_dia_ante_9037 numeric, seguro_dia_ante_9037 numeric, v_recibido_9037 numeric,
               fecha_ini_9037 timestamp, balance_efectivo_sa_9037 numeric)
language sql stable as $$
    select coalesce(sum(venta_loto_ante_9037), 0), coalesce(sum(recarga_dia_ante_9037), 0),
           coalesce(sum(boleto_dia_ante_9037), 0), coalesce(sum(tel_ps_dia_ante_9037), 0),
           coalesce(sum(electricidad_dia_ante_9037), 0), coalesce(sum(agua_dia_ante_9037), 0),
           coalesce(sum(cable_dia_ante_9037), 0), coalesce(sum(seguro_dia_ante_9037), 0),
           coalesce(sum(v_recibido_9037), 0), min(fecha_ini_9037), coalesce(sum(balance_efectivo_sa_9037), 0)
    from reg9037
    where compania_9037 = p_compania and estacion_9037 = p_estacion and responsable_9037 = p_responsable
      and fecha_9037 between p_fini and p_ffin
    having count(*) > 0
$$;

-- LEntregaEstXTipo compania, estacion, responsable, fecha: what the station handed over that day
-- in documents of type 09 and 28 (its responsible movements of those types).
create or replace function lentregaestxtipo(p_compania varchar, p_estacion varchar, p_responsable varchar, p_fecha timestamp)
returns table ("VDoc09" numeric, "VDoc28" numeric) language sql stable as $$
    select coalesce(sum(case when tipo_doc_9051 = '09' then valor_deb_9051 else 0 end), 0),
           coalesce(sum(case when tipo_doc_9051 = '28' then valor_deb_9051 else 0 end), 0)
    from reg9051 m
    join reg9037 c on c.compania_9037 = m.compania_9051 and c.doc_tra_9037 = m.serial_de_9051
    where m.compania_9051 = p_compania and m.responsable_9051 = p_responsable and c.estacion_9037 = p_estacion
      and m.fecha_9051 >= date_trunc('day', p_fecha) and m.fecha_9051 < date_trunc('day', p_fecha) + interval '1 day'
$$;

-- ---------------------------------------------------------------------------------------------
-- customers (LCL, RBC)
-- ---------------------------------------------------------------------------------------------
create or replace function lcliente(p_compania varchar, p_cliente varchar)
returns setof reg9201 language sql stable as $$
    select * from reg9201 where compania_9201 = p_compania and cliente_9201 = p_cliente
$$;

create or replace function lcliente_nc(p_compania varchar, p_cliente varchar)
returns setof reg9201b language sql stable as $$
    select * from reg9201b where compania_9201b = p_compania and cliente_9201b = p_cliente
$$;

-- I9202 compania, cliente, secuencia, documento, fecha, tipo_doc, tipo, 'X', d_o_c, '', 0, valor,
-- usuario, fecha_cre: a movement of the customer's balance.
create or replace function i9202(p_compania varchar, p_cliente varchar, p_sec varchar, p_doc varchar, p_fecha timestamp,
        p_tipo_doc varchar, p_tipo varchar, p_fijo varchar, p_d_o_c varchar, p_concepto varchar, p_deb numeric,
        p_valor numeric, p_usuario varchar, p_fecha_cre timestamp)
returns integer language plpgsql as $$
begin
    insert into reg9202 values (p_compania, p_cliente, p_sec, p_doc, p_fecha, p_tipo_doc, p_tipo, p_fijo, p_d_o_c,
                                p_concepto, p_deb, p_valor, p_usuario, p_fecha_cre);
    return 1;
end $$;

-- U9201_SB compania, cliente, valor: adds the top-up to the customer's balance.
create or replace function u9201_sb(p_compania varchar, p_cliente varchar, p_valor numeric)
returns integer language plpgsql as $$
declare n integer;
begin
    update reg9201 set balance_9201 = coalesce(balance_9201, 0) + p_valor, fecha_mod_9201 = getdate()
    where compania_9201 = p_compania and cliente_9201 = p_cliente;
    get diagnostics n = row_count;
    return n;
end $$;

-- LTRecargaBalanceCliente compania, cliente, fecha, fecha: what the customer was topped up that day.
create or replace function ltrecargabalancecliente(p_compania varchar, p_cliente varchar, p_fini timestamp, p_ffin timestamp)
returns table ("Total_Recargado" numeric) language sql stable as $$
    select coalesce(sum(valor_9202), 0) from reg9202
    where compania_9202 = p_compania and cliente_9202 = p_cliente
      and fecha_9202 >= date_trunc('day', p_fini) and fecha_9202 < date_trunc('day', p_ffin) + interval '1 day'
$$;

-- ---------------------------------------------------------------------------------------------
-- LBloqueValor compania, estacion, grupo_c_numero, fecha: the value blocks in force.
-- ---------------------------------------------------------------------------------------------
create or replace function lbloquevalor(p_compania varchar, p_estacion varchar, p_grupo varchar, p_fecha timestamp)
returns table (tipo_jugada varchar, loteria varchar, num_01 varchar, num_02 varchar, num_03 varchar, num_04 varchar,
               fecha_ini timestamp, fecha_fin timestamp, gvalor_max numeric, lvalor_max numeric)
language sql stable as $$
    select tipo_jugada_9000v, loteria_9000v, num_01_9000v, num_02_9000v, num_03_9000v, num_04_9000v,
           fecha_ini_9000v, fecha_fin_9000v, gvalor_max_9000v, lvalor_max_9000v
    from reg9000v
    where compania_9000v = p_compania and grupo_c_numero_9000v = p_grupo
      and fecha_ini_9000v <= p_fecha and fecha_fin_9000v >= p_fecha
    order by loteria_9000v, tipo_jugada_9000v
$$;

-- ---------------------------------------------------------------------------------------------
-- seed rows the cash jobs need on top of 10_base.sql
-- ---------------------------------------------------------------------------------------------
-- sequences: CE cash count, IG incomes and expenses, RB (17GN sec_rec_bal) customer top-ups
insert into reg0005 (compania_0005, secuencia_0005, descr_0005, tipo_0005, tipo_doc_0005, activo_0005, obligatorio_0005, numero_0005) values
  ('WELRATEC', 'CE', 'CUADRE DE EFECTIVO', 'A', 'CE', 'A', '', 0),
  ('WELRATEC', 'IG', 'INGRESOS Y GASTOS', 'A', 'IG', 'A', '', 0),
  ('WELRATEC', 'RB', 'RECARGA BALANCE CLIENTE', 'A', 'RB', 'A', '', 0),
  ('WELRATEC', 'C1', 'RECIBE CUADRE DE ESTACION', 'A', 'C1', 'A', '', 0),
  ('WELRATEC', 'E1', 'RECIBE EFECTIVO DE ESTACION', 'A', 'E1', 'A', '', 0),
  ('WELRATEC', 'E5', 'ENTREGA EFECTIVO A ESTACION', 'A', 'E5', 'A', '', 0);
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019)
select 'WELRATEC', e, s, 0, 'WELRATEC', timestamp '2024-01-01 00:00:00'
  from unnest(array['EST01', 'EST02']) e, unnest(array['CE', 'IG', 'RB']) s;
insert into reg9019b (compania_9019b, responsable_9019b, secuencia_9019b, numero_9019b)
select 'WELRATEC', 'R01', s, 0 from unnest(array['C1', 'E1', 'E5']) s;

-- document types of incomes and expenses and their groups (LIngresoGasto)
insert into reg0013 (compania_0013, tipo_doc_0013, descr_0013, modulo_0013, grupo_0013, activo_0013, d_o_c_0013) values
  ('WELRATEC', 'GA', 'GASTO', 'CJ', 'OG', 'A', 'C'),
  ('WELRATEC', 'IN', 'INGRESO', 'CJ', 'IN', 'A', 'D'),
  ('WELRATEC', 'RA', 'RETIRO ANTICIPADO', 'CJ', 'RA', 'A', 'C'),
  ('WELRATEC', 'DB', 'DEPOSITO BANCO', 'CJ', 'DEP', 'A', 'C'),
  ('WELRATEC', 'RB', 'RECARGA BALANCE CLIENTE', 'CJ', 'RE', 'A', 'C');

-- the station users answer to the collector's responsible R01, who may hold 0 .. 10000 in cash
insert into reg0202 (compania_0202, usuario_0202, password_0202, responsable_0202, activa_auto_0202, ufecha_0202)
select 'WELRATEC', u, upper(encode(sha256(convert_to('1234', 'UTF8')), 'hex')), 'R01', '', timestamp '2024-01-01 00:00:00'
  from unnest(array['U01', 'U02']) u;
update reg9001d set min_efectivo_9001d = 0, max_efectivo_9001d = 10000, porce_venta_9001d = 0, bal_ante_corte_9001d = 0,
       latitud_9001d = 0, longitud_9001d = 0, altitud_9001d = 0,
       max_gastos_sin_apro_9001d = 0, dia_sin_cuadra_9001d = 0, fecha_ing_9001d = coalesce(fecha_ing_9001d, timestamp '2024-01-01 00:00:00'),
       fecha_nac_9001d = coalesce(fecha_nac_9001d, timestamp '1980-01-01 00:00:00'),
       corte_ante_9001d = coalesce(corte_ante_9001d, timestamp '2024-01-01 00:00:00')
 where compania_9001d = 'WELRATEC' and responsable_9001d = 'R01';

-- sales commissions of the bank group 18 for the lottery groups
insert into reg9007e (compania_9007e, grupo_banca_9007e, grupo_loteria_9007e, statu_9007e, p_ventas_quiniela_9007e,
                      p_ventas_pale_9007e, p_ventas_tripleta_9007e, porce_pago_9007e, imp_comi_venta_9007e, imp_comi_pago_9007e)
select 'WELRATEC', '18', g, 'A', 10, 10, 10, 0, 0, 0 from unnest(array['GR1', 'GR2']) g;

-- customer C001 for the top-ups (its sequence RB) and LCL
insert into reg9201 (compania_9201, cliente_9201, nombre_9201, statu_9201, balance_9201, bal_ante_corte_9201, fecha_ing_9201, fecha_nac_9201)
values ('WELRATEC', 'C001', 'CLIENTE 01', 'A', 0, 0, timestamp '2024-01-01 00:00:00', timestamp '1980-01-01 00:00:00');
insert into reg9201b values ('WELRATEC', 'C001', 0, 'WELRATEC', timestamp '2024-01-01 00:00:00');
insert into reg9019a (compania_9019a, cliente_9019a, secuencia_9019a, numero_9019a) values ('WELRATEC', 'C001', 'RB', 0);

-- a value block of the number-control group GC1 of bank B01 (LBV)
update reg9003 set grupo_c_numero_9003 = 'GC1' where compania_9003 = 'WELRATEC' and banca_9003 = 'B01' and coalesce(grupo_c_numero_9003, '') = '';
insert into reg9000v values ('WELRATEC', 'GC1', 'Q', 'LOT1', '77', '', '', '', timestamp '2024-01-01 00:00:00',
                             timestamp '2099-12-31 23:59:59', 5000, 1000);

-- ---------------------------------------------------------------------------------------------
-- the readers of the cash balances that take the day's tables, the winners and the stored daily
-- closings
-- ---------------------------------------------------------------------------------------------
-- LJugadaXTjGbGlTe_H / LTotalVentaCant_H / LTotalVentaNewHoy: as the ledger's readers above, over the
-- day's table reg9014 (the "H" of the balances of today, CVRRH / CVDRH).
create or replace function ljugadaxtjgbglte_h(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (tipo varchar, grupo_banca_9003 varchar, grupo_9007 varchar, tipo_jugada_esp_9007b varchar, monto numeric)
language sql stable as $$ select * from ventas_x_tipo(p_compania, p_estacion, p_fini, p_ffin, true) $$;
create or replace function ljugadaxtjgbglte_w9_h(p_compania varchar, p_estacion varchar, p_fini timestamp,
        p_ffin timestamp, p_fdec numeric)
returns table (tipo varchar, grupo_banca_9003 varchar, grupo_9007 varchar, tipo_jugada_esp_9007b varchar, monto numeric)
language sql stable as $$ select * from ventas_x_tipo(p_compania, p_estacion, p_fini, p_ffin, true) $$;

create or replace function ltotalventacant_h(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (cant bigint) language sql stable as $$
    select count(*) from reg9014
    where compania_9014 = p_compania and estacion_9014 = p_estacion
      and fecha_act_9014 between p_fini and p_ffin and coalesce(statu_9014, '') <> 'N'
$$;

create or replace function ltotalventanewhoy(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_tipo varchar)
returns table (v1 numeric, v2 numeric) language sql stable as $$
    select case when upper(p_tipo) = 'N' then count(*)::numeric else coalesce(sum(valor_ticket_9014), 0) end,
           case when upper(p_tipo) = 'N' then coalesce(sum(valor_ticket_9014), 0) else count(*)::numeric end
    from reg9014
    where compania_9014 = p_compania and estacion_9014 = p_estacion and fecha_act_9014 between p_fini and p_ffin
      and ((upper(p_tipo) = 'N' and statu_9014 = 'N') or (upper(p_tipo) <> 'N' and coalesce(statu_9014, '') <> 'N'))
$$;
create or replace function ltotalventanewhoy_w9(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_tipo varchar, p_fdec numeric)
returns table (v1 numeric, v2 numeric) language sql stable as $$
    select * from ltotalventanewhoy(p_compania, p_estacion, p_fini, p_ffin, p_tipo)
$$;

-- LTGanoNew compania, estacion, fecha_ini, fecha_fin: count and prizes of the station's winning
-- tickets (not voided) sold in the period.
create or replace function ltganonew(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table (cant bigint, total numeric) language sql stable as $$
    select count(*), coalesce(sum(valor_ganara_9011), 0) from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion and gano_ticket_9011 = 'X'
      and coalesce(statu_9011, '') <> 'N' and fecha_act_9011 between p_fini and p_ffin
$$;
create or replace function ltganonew_w9(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp,
        p_fdec numeric)
returns table (cant bigint, total numeric) language sql stable as $$ select * from ltganonew(p_compania, p_estacion, p_fini, p_ffin) $$;

-- LGano_DCuadre compania, estacion: the prizes of the station's winning tickets sold since its last
-- cash count (since the start of the day when it has none today).
create or replace function lgano_dcuadre(p_compania varchar, p_estacion varchar)
returns table (total numeric) language sql stable as $$
    select coalesce(sum(valor_ganara_9011), 0) from reg9011
    where compania_9011 = p_compania and estacion_9011 = p_estacion and gano_ticket_9011 = 'X'
      and coalesce(statu_9011, '') <> 'N'
      and fecha_act_9011 > greatest(date_trunc('day', getdate()),
                                    coalesce((select max(fecha_9037) from reg9037 where compania_9037 = p_compania
                                              and estacion_9037 = p_estacion and fecha_9037 <= getdate()), '1900-01-01'))
$$;

-- LT9038a compania, estacion, fecha_ini, fecha_fin: the sum of the station's stored daily closings
-- (reg9038a) whose day falls in the period, with how many days were closed (TCortes; the caller
-- shows the sums only when every day of the period was); the rates (PC) are the highest ones.
create or replace function lt9038a(p_compania varchar, p_estacion varchar, p_fini timestamp, p_ffin timestamp)
returns table ("TCortes" bigint, "Tq" numeric, "Tp" numeric, "Tt" numeric, "Ttd" numeric, "Tp3c" numeric, "Tp3d" numeric,
        "Tp4c" numeric, "Tp4d" numeric, "Tcd" numeric, "Tpd" numeric, "Tl4" numeric, "Tl5" numeric, "Tl6" numeric,
        "Tl7" numeric, "Tl8" numeric, "Ts6" numeric, "Tcc" numeric, "Tjp" numeric, "Tqe" numeric, "Tpe" numeric,
        "Tpde" numeric, "Tte" numeric, "Ttde" numeric, "Tbe" numeric, "Tse" numeric, "Tbm" numeric, "Tbc" numeric,
        "Tbi" numeric, "Tqr" numeric, "Tsp" numeric, "Tp1" numeric, "Tp2" numeric, "Tp3" numeric, "Tdc" numeric,
        "Cq" numeric, "Cp" numeric, "Ct" numeric, "Ctd" numeric, "Cp3c" numeric, "Cp3d" numeric, "Cp4c" numeric,
        "Cp4d" numeric, "Ccd" numeric, "Cpd" numeric, "Cl4" numeric, "Cl5" numeric, "Cl6" numeric, "Cl7" numeric,
        "Cl8" numeric, "Cs6" numeric, "Ccc" numeric, "Cjp" numeric, "Cqe" numeric, "Cpe" numeric, "Cpde" numeric,
        "Cte" numeric, "Ctde" numeric, "Cbe" numeric, "Cse" numeric, "Cbm" numeric, "Cbc" numeric, "Cbi" numeric,
        "Cqr" numeric, "Csp" numeric, "Cp1" numeric, "Cp2" numeric, "Cp3" numeric, "Cdc" numeric, "PCq" numeric,
        "PCp" numeric, "PCt" numeric, "PCtd" numeric, "PCp3c" numeric, "PCp3d" numeric, "PCp4c" numeric,
        "PCp4d" numeric, "PCcd" numeric, "PCpd" numeric, "PCl4" numeric, "PCl5" numeric, "PCl6" numeric,
        "PCl7" numeric, "PCl8" numeric, "PCs6" numeric, "PCcc" numeric, "PCjp" numeric, "PCqe" numeric,
        "PCpe" numeric, "PCpde" numeric, "PCte" numeric, "PCtde" numeric, "PCbe" numeric, "PCse" numeric,
        "PCbm" numeric, "PCbc" numeric, "PCbi" numeric, "PCqr" numeric, "PCsp" numeric, "PCp1" numeric,
        "PCp2" numeric, "PCp3" numeric, "PCdc" numeric, "TVentas" numeric, "TAnulacion" numeric,
        "TVentaPrevias" numeric, "TVentaGratis" numeric, "TPago" numeric, "TPagoDeposi" numeric, "TDeposi" numeric,
        "TRecarga" numeric, "TBoleto" numeric, "TTel_Pos" numeric, "TElectricidad" numeric, "TAgua" numeric,
        "TCable" numeric, "TSeguro" numeric, "TAIngreso" numeric, "TAGasto" numeric, "TCVentas" bigint,
        "TCAnula" bigint, "TCVPrevias" bigint, "TCVGratis" bigint, "TCPago" bigint, "TCPDeposi" bigint,
        "TCDeposi" bigint, "TCRecarga" bigint, "TCBoleto" bigint, "TCTel_Pos" bigint, "TCElectricidad" bigint,
        "TCAgua" bigint, "TCCable" bigint, "TCSeguro" bigint, "TComiVentas" numeric, "TComiPago" numeric,
        "TComiRecarga" numeric, "TComiBoleto" numeric, "TComiTel_Pos" numeric, "TComiElectricidad" numeric,
        "TComiAgua" numeric, "TComiCable" numeric, "TComiSeguro" numeric, "TIComiVenta" numeric,
        "TIComiPago" numeric, "TIComiRecarga" numeric, "TIComiBoleto" numeric, "TIComiTel_Pos" numeric,
        "TIComiElectricidad" numeric, "TIComiAgua" numeric, "TIComiCable" numeric, "TIComiSeguro" numeric,
        "TDepositoBanco" numeric, "TValorPagar" numeric, "TValorGano" numeric, "TCantGano" bigint)
language sql stable as $$
    select count(distinct fecha_fin_9038a::date), coalesce(sum(v_q_9038a), 0), coalesce(sum(v_p_9038a), 0),
           coalesce(sum(v_t_9038a), 0), coalesce(sum(v_td_9038a), 0), coalesce(sum(v_p3c_9038a), 0),
           coalesce(sum(v_p3d_9038a), 0), coalesce(sum(v_p4c_9038a), 0), coalesce(sum(v_p4d_9038a), 0),
           coalesce(sum(v_cd_9038a), 0), coalesce(sum(v_pd_9038a), 0), coalesce(sum(v_l4_9038a), 0),
           coalesce(sum(v_l5_9038a), 0), coalesce(sum(v_l6_9038a), 0), coalesce(sum(v_l7_9038a), 0),
           coalesce(sum(v_l8_9038a), 0), coalesce(sum(v_s6_9038a), 0), coalesce(sum(v_cc_9038a), 0),
           coalesce(sum(v_jp_9038a), 0), coalesce(sum(v_q_e_9038a), 0), coalesce(sum(v_p_e_9038a), 0),
           coalesce(sum(v_pd_e_9038a), 0), coalesce(sum(v_t_e_9038a), 0), coalesce(sum(v_td_e_9038a), 0),
           coalesce(sum(v_b_e_9038a), 0), coalesce(sum(v_s_e_9038a), 0), coalesce(sum(v_bm_9038a), 0),
           coalesce(sum(v_bc_9038a), 0), coalesce(sum(v_bi_9038a), 0), coalesce(sum(v_qr_9038a), 0),
           coalesce(sum(v_sp_9038a), 0), coalesce(sum(v_p1_9038a), 0), coalesce(sum(v_p2_9038a), 0),
           coalesce(sum(v_p3_9038a), 0), coalesce(sum(v_dc_9038a), 0), coalesce(sum(c_q_9038a), 0),
           coalesce(sum(c_p_9038a), 0), coalesce(sum(c_t_9038a), 0), coalesce(sum(c_td_9038a), 0),
           coalesce(sum(c_p3c_9038a), 0), coalesce(sum(c_p3d_9038a), 0), coalesce(sum(c_p4c_9038a), 0),
           coalesce(sum(c_p4d_9038a), 0), coalesce(sum(c_cd_9038a), 0), coalesce(sum(c_pd_9038a), 0),
           coalesce(sum(c_l4_9038a), 0), coalesce(sum(c_l5_9038a), 0), coalesce(sum(c_l6_9038a), 0),
           coalesce(sum(c_l7_9038a), 0), coalesce(sum(c_l8_9038a), 0), coalesce(sum(c_s6_9038a), 0),
           coalesce(sum(c_cc_9038a), 0), coalesce(sum(c_jp_9038a), 0), coalesce(sum(c_q_e_9038a), 0),
           coalesce(sum(c_p_e_9038a), 0), coalesce(sum(c_pd_e_9038a), 0), coalesce(sum(c_t_e_9038a), 0),
           coalesce(sum(c_td_e_9038a), 0), coalesce(sum(c_b_e_9038a), 0), coalesce(sum(c_s_e_9038a), 0),
           coalesce(sum(c_bm_9038a), 0), coalesce(sum(c_bc_9038a), 0), coalesce(sum(c_bi_9038a), 0),
           coalesce(sum(c_qr_9038a), 0), coalesce(sum(c_sp_9038a), 0), coalesce(sum(c_p1_9038a), 0),
           coalesce(sum(c_p2_9038a), 0), coalesce(sum(c_p3_9038a), 0), coalesce(sum(c_dc_9038a), 0),
           coalesce(max(pc_q_9038a), 0), coalesce(max(pc_p_9038a), 0), coalesce(max(pc_t_9038a), 0),
           coalesce(max(pc_td_9038a), 0), coalesce(max(pc_p3c_9038a), 0), coalesce(max(pc_p3d_9038a), 0),
           coalesce(max(pc_p4c_9038a), 0), coalesce(max(pc_p4d_9038a), 0), coalesce(max(pc_cd_9038a), 0),
           coalesce(max(pc_pd_9038a), 0), coalesce(max(pc_l4_9038a), 0), coalesce(max(pc_l5_9038a), 0),
           coalesce(max(pc_l6_9038a), 0), coalesce(max(pc_l7_9038a), 0), coalesce(max(pc_l8_9038a), 0),
           coalesce(max(pc_s6_9038a), 0), coalesce(max(pc_cc_9038a), 0), coalesce(max(pc_jp_9038a), 0),
           coalesce(max(pc_q_e_9038a), 0), coalesce(max(pc_p_e_9038a), 0), coalesce(max(pc_pd_e_9038a), 0),
           coalesce(max(pc_t_e_9038a), 0), coalesce(max(pc_td_e_9038a), 0), coalesce(max(pc_b_e_9038a), 0),
           coalesce(max(pc_s_e_9038a), 0), coalesce(max(pc_bm_9038a), 0), coalesce(max(pc_bc_9038a), 0),
           coalesce(max(pc_bi_9038a), 0), coalesce(max(pc_qr_9038a), 0), coalesce(max(pc_sp_9038a), 0),
           coalesce(max(pc_p1_9038a), 0), coalesce(max(pc_p2_9038a), 0), coalesce(max(pc_p3_9038a), 0),
           coalesce(max(pc_dc_9038a), 0), coalesce(sum(ventas_9038a), 0), coalesce(sum(anulacion_9038a), 0),
           coalesce(sum(venta_previas_9038a), 0), coalesce(sum(venta_gratis_9038a), 0), coalesce(sum(pago_9038a), 0),
           coalesce(sum(pago_deposi_9038a), 0), coalesce(sum(deposi_9038a), 0), coalesce(sum(recarga_9038a), 0),
           coalesce(sum(boleto_9038a), 0), coalesce(sum(tel_ps_9038a), 0), coalesce(sum(electricidad_9038a), 0),
           coalesce(sum(agua_9038a), 0), coalesce(sum(cable_9038a), 0), coalesce(sum(seguro_9038a), 0),
           coalesce(sum(ajuste_ingreso_9038a), 0), coalesce(sum(ajuste_gasto_9038a), 0),
           coalesce(sum(cant_ventas_9038a), 0), coalesce(sum(cant_anula_9038a), 0),
           coalesce(sum(cant_venta_previas_9038a), 0), coalesce(sum(cant_venta_gratis_9038a), 0),
           coalesce(sum(cant_pago_9038a), 0), coalesce(sum(cant_pago_deposi_9038a), 0),
           coalesce(sum(cant_deposi_9038a), 0), coalesce(sum(cant_recarga_9038a), 0),
           coalesce(sum(cant_boleto_9038a), 0), coalesce(sum(cant_tel_ps_9038a), 0),
           coalesce(sum(cant_electricidad_9038a), 0), coalesce(sum(cant_agua_9038a), 0),
           coalesce(sum(cant_cable_9038a), 0), coalesce(sum(cant_seguro_9038a), 0),
           coalesce(sum(comision_ventas_9038a), 0), coalesce(sum(comision_pago_9038a), 0),
           coalesce(sum(comision_recarga_9038a), 0), coalesce(sum(comision_boleto_9038a), 0),
           coalesce(sum(comision_tel_ps_9038a), 0), coalesce(sum(comision_electricidad_9038a), 0),
           coalesce(sum(comision_agua_9038a), 0), coalesce(sum(comision_cable_9038a), 0),
           coalesce(sum(comision_seguro_9038a), 0), coalesce(sum(imp_sobre_comi_venta_9038a), 0),
           coalesce(sum(imp_sobre_comi_pago_9038a), 0), coalesce(sum(imp_sobre_comi_recarga_9038a), 0),
           coalesce(sum(imp_sobre_comi_boleto_9038a), 0), coalesce(sum(imp_sobre_comi_tel_ps_9038a), 0),
           coalesce(sum(imp_sobre_comi_electricidad_9038a), 0), coalesce(sum(imp_sobre_comi_agua_9038a), 0),
           coalesce(sum(imp_sobre_comi_cable_9038a), 0), coalesce(sum(imp_sobre_comi_seguro_9038a), 0),
           coalesce(sum(deposi_banco_9038a), 0), coalesce(sum(valor_a_pagar_9038a), 0),
           coalesce(sum(valor_gano_9038a), 0), coalesce(sum(cant_gano_9038a), 0)
    from reg9038a
    where compania_9038a = p_compania and estacion_9038a = p_estacion
      and fecha_fin_9038a::date between p_fini::date and p_ffin::date
$$;

-- L9038b_BA compania, estacion, fecha: the balance the station carried into that day, what it owed
-- at its last stored closing (reg9038b, whose amount to pay includes the balance before it) of an
-- earlier day.
create or replace function l9038b_ba(p_compania varchar, p_estacion varchar, p_fecha timestamp)
returns table ("ValorPagar" numeric) language sql stable as $$
    select coalesce(valor_a_pagar_9038b, 0) from reg9038b
    where compania_9038b = p_compania and estacion_9038b = p_estacion and fecha_fin_9038b::date < p_fecha::date
    order by fecha_fin_9038b desc limit 1
$$;
create or replace function l9038b_ba_w9(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_fdec numeric)
returns table ("ValorPagar" numeric) language sql stable as $$ select * from l9038b_ba(p_compania, p_estacion, p_fecha) $$;

-- the bank B01 earns 5% of the top-ups it sells
update reg9003 set porce_recarga_9003 = 5 where compania_9003 = 'WELRATEC' and banca_9003 = 'B01';
